/*
 * Keeps short titles and weights for products in sync between the short-name entry tables and
 * order rows. Update and UpdateBySku write a short title or weight onto matching Bill_orderProduct
 * rows. They then page through those rows and pass each page to UpdateOrder, which recomputes
 * every parent order's total weight and joined short title. Finally they update or insert the
 * entry row. A user setting decides which of the two methods touches order rows, while both always
 * write their entry table. The remaining methods search products of undeleted orders and list,
 * count and fetch entries for paging; strings spliced into SQL pass through EscapeSql.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.OrderPrint.Common;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IDao;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.OrderPrint.Dao
{
    public class ManageShortTitleDao : CommonBaseDao, IManageShortTitleDao
    {
        /// <summary>
        /// Doubles each single quote so the value stays inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil; null stays null, and concatenating it yields empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Collects products of orders with isDelete=0, limited to one shop when id &gt; 0, keeping
        /// one product per Productonlinekey. Up to 10000 order ids go straight to GetProductList;
        /// above that, ids are grouped into buckets, each bucket is queried separately, and the
        /// results are merged with the same per-key check.
        /// </summary>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code)
        {
            List<Bill_orderProduct> listreturn = new List<Bill_orderProduct>();
            string orderwhere = "isDelete=0";
            if (id > 0)
            {
                orderwhere += string.Format(" and  shopId={0}", id);
            }
            IList<int> idList = Session.GetIdListByWhere<Bill_order>(orderwhere);
            if (idList.Count > 10000)
            {
                Dictionary<int, IList<Bill_orderProduct>> dic = new Dictionary<int, IList<Bill_orderProduct>>();
                Dictionary<int, IList<int>> dicidlist = new Dictionary<int, IList<int>>();
                int begin = 0;
                int queryid = 0;
                foreach (int value in idList)
                {
                    if (begin > 5000)
                    {
                        queryid++;
                        begin = 0;
                    }
                    if (dicidlist.ContainsKey(queryid))
                    {
                        dicidlist[queryid].Add(value);
                    }
                    else
                    {
                        dicidlist.Add(queryid, new List<int>() { value });
                    }
                }
                // queryid is reused as the next free key of dic; the ContainsKey check steps past
                // a taken key so Add never meets a duplicate.
                queryid = 0;
                if (dicidlist != null && dicidlist.Count > 0)
                {
                    foreach (var item in dicidlist.Keys)
                    {
                        if (dicidlist[item] != null && dicidlist[item].Count > 0)
                        {
                            if (dic.ContainsKey(queryid))
                            {
                                queryid++;
                            }
                            dic.Add(queryid, GetProductList(code, dicidlist[item]));
                            queryid++;
                        }
                    }
                }
                if (dic != null && dic.Count > 0)
                {
                    foreach (var item in dic.Keys)
                    {
                        if (dic[item] != null && dic[item].Count > 0)
                        {
                            foreach (var product in dic[item])
                            {
                                // The first product seen for a Productonlinekey wins; later ones
                                // with the same key are dropped, also across buckets.
                                if (listreturn.FindIndex(p => p.Productonlinekey == product.Productonlinekey) < 0)
                                {
                                    listreturn.Add(product);
                                }
                            }
                        }
                    }
                }
            }
            else if (idList != null && idList.Count > 0)
            {
                listreturn = GetProductList(code, idList);
            }
            return listreturn;
        }
        /// <summary>
        /// Queries product rows one order id at a time, loading only the six listed columns, and
        /// skips ids of zero or below. It keeps the first row per Productonlinekey. Returns null as
        /// soon as any query returns null, discarding rows already gathered.
        /// </summary>
        private List<Bill_orderProduct> GetProductList(string code, IList<int> idList)
        {
            List<Bill_orderProduct> listreturn = new List<Bill_orderProduct>();
            string wherestr = string.Empty;
            if (idList != null && idList.Count > 0)
            {
                foreach (var id in idList)
                {
                    if (id > 0)
                    {
                        if (string.IsNullOrEmpty(code))
                        {
                            wherestr = "bill_order_id =" + id;
                        }
                        else
                        {
                            // The id is concatenated first and the escaped code then fills every
                            // {0}; e.g. id 7, code ab gives "bill_order_id =7 and (productName
                            // like '%ab%' or shortTitle like '%ab%' or outerCode like '%ab%')".
                            wherestr = string.Format("bill_order_id =" + id + " and (productName like '%{0}%' or shortTitle like '%{0}%' or outerCode like '%{0}%') ", EscapeSql(code));
                        }
                        IList<Bill_orderProduct> list =
                             Session.GetEntityListByWhere<Bill_orderProduct>(
                                 wherestr, null, new[]
                {
                    "outercode",
                    "productname",
                    "productOnlineKey",
                    "shorttitle",
                    "bill_order_id",
                    "weight"
                });

                        if (list == null)
                        {
                            return null;
                        }
                        foreach (var billOrderProduct in list)
                        {
                            if (listreturn.FindIndex(p => p.Productonlinekey == billOrderProduct.Productonlinekey) < 0)
                            {
                                listreturn.Add(billOrderProduct);
                            }
                        }
                    }
                }
            }
            return listreturn;
        }

        public void DeleteOrder(int id)
        {
            Session.DeleteByKey<Bill_orderProduct>(id);
        }

        public void Update(Bill_itemShortName itemShortName, bool isDel)
        {
            // With both fields empty there is nothing to write, unless isDel is set, in which case
            // both fields are written as given, empty or not.
            if (string.IsNullOrEmpty(itemShortName.Itemshortname) && string.IsNullOrEmpty(itemShortName.Weight) && !isDel)
            {
                return;
            }
            string wheresql = string.Empty;
            string execsql = string.Empty;
            string itemwhere = string.Empty;
            string itemsql = string.Empty;
            if (isDel)
            {
                execsql = "update bill_orderproduct set Shorttitle='" + EscapeSql(itemShortName.Itemshortname) + "',weight='" + EscapeSql(itemShortName.Weight) + "' where ";
                itemsql = "UPDATE bill_itemShortName SET Itemshortname='" + EscapeSql(itemShortName.Itemshortname) + "',weight='" + EscapeSql(itemShortName.Weight) + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE ";
            }
            else if (!string.IsNullOrEmpty(itemShortName.Itemshortname))
            {
                execsql = "update bill_orderproduct set Shorttitle='" + EscapeSql(itemShortName.Itemshortname) + "' where ";
                itemsql = "UPDATE bill_itemShortName SET Itemshortname='" + EscapeSql(itemShortName.Itemshortname) + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE ";
            }
            else if (!string.IsNullOrEmpty(itemShortName.Weight))
            {
                execsql = "update bill_orderproduct set weight='" + EscapeSql(itemShortName.Weight) + "' where ";
                itemsql = "UPDATE bill_itemShortName SET weight='" + EscapeSql(itemShortName.Weight) + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE ";
            }
            // Rows are matched by online key when one is set, otherwise by product name on order
            // rows and item name on entries.
            if (string.IsNullOrEmpty(itemShortName.Onlinekey))
            {
                wheresql = " Productname='" + EscapeSql(itemShortName.Itemname) + "'";
                itemwhere = " itemName='" + EscapeSql(itemShortName.Itemname) + "'";
            }
            else
            {
                wheresql = " productOnlineKey='" + EscapeSql(itemShortName.Onlinekey) + "'";
                itemwhere = " Onlinekey='" + EscapeSql(itemShortName.Onlinekey) + "'";
            }
            // Order product rows are changed only when the SetDownLoadBySkuId setting is not
            // "true"; UpdateBySku uses the reverse test, so just one of the two propagates to
            // orders. The entry table below is written either way.
            if (ConfigData.GetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "") != "true")
            {
                Session.ExecuteNonQuery(execsql + wheresql);
                // The count reuses the same where clause, so it covers the rows just changed. For
                // example, 12001 rows with takesize 5000 give tCount = ceil(2.4002) = 3, so pages
                // 1 to 3 are read.
                var conut = Session.ExecuteScalarToInt("SELECT COUNT(0) FROM Bill_orderProduct WHERE " + wheresql);
                if (conut > 0)
                {
                    int takesize = 5000;
                    var tCount = Math.Ceiling(conut / DataConvert.ToDouble(takesize));
                    for (int i = 1; i <= tCount; i++)
                    {
                        var idlist = Session.GetEntityListByWhere<Bill_orderProduct>(
                                wheresql, null, new[]
                                {
                                    "id", "Bill_order_id"
                                }, i, takesize, true);
                        // Each page runs in its own transaction inside UpdateOrder, so pages
                        // already done stay committed if a later page fails.
                        UpdateOrder(idlist, itemShortName.Weight);
                    }
                }
            }

            // When an online key is set, first tries to match the item entry by code. Its affected
            // count is ignored; the second update decides whether to insert.
            if (!string.IsNullOrEmpty(itemShortName.Onlinekey))
            {
                Session.ExecuteNonQuery(itemsql + " code='" + EscapeSql(itemShortName.Onlinekey) + "'");
            }
            // If no entry row was updated (affected count zero or below), the entity is inserted
            // with the current time as Modifytime.
            if (Session.ExecuteNonQuery(itemsql + itemwhere) <= 0)
            {
                itemShortName.Modifytime = DateTime.Now;
                Session.Insert(itemShortName);
            }
        }

        /// <summary>
        /// Same flow as Update, but for sku entries: rows are matched by product online key (Code)
        /// or by name, always together with the sku online key.
        /// </summary>
        public void UpdateBySku(Bill_skuShortName itemShortName, bool isDel)
        {
            if (string.IsNullOrEmpty(itemShortName.ItemShortName) && string.IsNullOrEmpty(itemShortName.Weight) && !isDel)
            {
                return;
            }
            string wheresql = string.Empty;
            string execsql = string.Empty;
            string itemwhere = string.Empty;
            string itemsql = string.Empty;
            if (isDel)
            {
                execsql = "update bill_orderproduct set Shorttitle='" + EscapeSql(itemShortName.ItemShortName) + "',weight='" + EscapeSql(itemShortName.Weight) + "' where ";
                itemsql = "UPDATE bill_skuShortName SET Itemshortname='" + EscapeSql(itemShortName.ItemShortName) + "',weight='" + EscapeSql(itemShortName.Weight) + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE ";
            }
            else if (!string.IsNullOrEmpty(itemShortName.ItemShortName))
            {
                execsql = "update bill_orderproduct set Shorttitle='" + EscapeSql(itemShortName.ItemShortName) + "' where ";
                itemsql = "UPDATE bill_skuShortName SET Itemshortname='" + EscapeSql(itemShortName.ItemShortName) + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE ";
            }
            else if (!string.IsNullOrEmpty(itemShortName.Weight))
            {
                execsql = "update bill_orderproduct set weight='" + EscapeSql(itemShortName.Weight) + "' where ";
                itemsql = "UPDATE bill_skuShortName SET weight='" + EscapeSql(itemShortName.Weight) + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE ";
            }
            if (string.IsNullOrEmpty(itemShortName.Code))
            {
                wheresql = " Productname='" + EscapeSql(itemShortName.Itemname) + "' and skuOnlineKey='" + EscapeSql(itemShortName.SkuId) + "'";
                itemwhere = " itemName='" + EscapeSql(itemShortName.Itemname) + "' and skuId='" + EscapeSql(itemShortName.SkuId) + "'";
            }
            else
            {
                wheresql = " productOnlineKey='" + EscapeSql(itemShortName.Code) + "' and skuOnlineKey='" + EscapeSql(itemShortName.SkuId) + "'";
                itemwhere = " code='" + EscapeSql(itemShortName.Code) + "'  and skuId='" + EscapeSql(itemShortName.SkuId) + "'";
            }
            // Runs only when the setting is "true", the opposite of the test in Update.
            if (ConfigData.GetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "") == "true")
            {
                Session.ExecuteNonQuery(execsql + wheresql);
                var conut = Session.ExecuteScalarToInt("SELECT COUNT(0) FROM Bill_orderProduct WHERE " + wheresql);
                if (conut > 0)
                {
                    int takesize = 5000;
                    var tCount = Math.Ceiling(conut / DataConvert.ToDouble(takesize));
                    for (int i = 1; i <= tCount; i++)
                    {
                        var idlist = Session.GetEntityListByWhere<Bill_orderProduct>(
                                wheresql, null, new[]
                                {
                                    "id", "Bill_order_id"
                                }, i, takesize, true);
                        UpdateOrder(idlist, itemShortName.Weight);
                    }
                }
            }
            // Unlike Update there is no separate match by code first; only itemwhere decides
            // whether the entry is updated or inserted.
            if (Session.ExecuteNonQuery(itemsql + itemwhere) <= 0)
            {
                itemShortName.ModifyTime = DateTime.Now;
                Session.Insert(itemShortName);
            }
        }

        /// <summary>
        /// Within one transaction, each given product row's parent order gets its weight and
        /// ShortTitle rebuilt from all products of that order. Only Bill_order_id of the passed
        /// rows is read. An order appearing several times in the list is recomputed each time, with
        /// the same result.
        /// </summary>
        public void UpdateOrder(IList<Bill_orderProduct> billOrderProductList, string Weight)
        {
            if (billOrderProductList != null && billOrderProductList.Count > 0)
            {
                Session customSession = Session;
                customSession.BeginTransaction();
                try
                {
                    foreach (Bill_orderProduct billOrderProduct in billOrderProductList)
                    {
                        decimal totalWeight = new decimal();
                        string shortTitle = string.Empty;
                        IList<Bill_orderProduct> billOrderProductIList = customSession.GetEntityListByWhere<Bill_orderProduct>(
                                "Bill_order_id={0}",
                                new object[] { billOrderProduct.Bill_order_id },
                                new[]
                                {
                                    "weight",
                                    "nums",
                                    "shortTitle"
                                },
                                true
                            );
                        if (billOrderProductIList.Count > 0)
                        {
                            foreach (Bill_orderProduct billOrderProductI in billOrderProductIList)
                            {
                                // The weight text is converted to a decimal and multiplied by
                                // Nums; e.g. rows ("0.5", 2, "A") and ("1.2", 1, "B") give
                                // totalWeight 2.2 and shortTitle "A;B;".
                                totalWeight += DataConvert.ToDecimal(billOrderProductI.Weight) * billOrderProductI.Nums;
                                shortTitle += billOrderProductI.Shorttitle + ";";
                            }
                        }
                        // Trim removes only leading and trailing semicolons, so "A;B;" becomes
                        // "A;B", but an empty title in the middle leaves ";;".
                        shortTitle = shortTitle.Trim(';');
                        customSession.ExecuteNonQuery("update bill_order set weight=" + totalWeight + ",ShortTitle='" + EscapeSql(shortTitle) + "' where id=" + billOrderProduct.Bill_order_id);
                    }
                    // Commits only after every order is written; any exception rolls the whole
                    // list back and is logged by message, not rethrown.
                    customSession.Commit();
                }
                catch (Exception ex)
                {
                    customSession.Rollback();
                    Renrafen.CommonUtil.Log.WriteLog("更新订单失败，原因：" + ex.Message.ToString());
                }
            }
        }
        public IList<Bill_order> GetOrder()
        {
            return Session.GetAllEntity<Bill_order>();
        }
        public int GetOrderShopIdByOrderId(int orderId)
        {
            return Session.ExecuteScalarToInt("select shopid from bill_order where id=" + orderId);
        }

        /// <summary>
        /// Exceptions are logged by message only and swallowed.
        /// </summary>
        public void InsertOrUpdate(Bill_itemShortName itemShort)
        {
            try
            {
                Session.InsertOrUpdateByKey(itemShort);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
        }
        public void InsertOrUpdateSku(Bill_skuShortName itemShort)
        {
            try
            {
                Session.InsertOrUpdateByKey(itemShort);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }

        }

        public IList<Bill_itemShortName> GetItemShortByCode(string code)
        {
            // Returns entries with this code for every onlinekey; the two-argument overload below
            // also filters by type and returns only the first.
            return Session.GetEntityListByWhere<Bill_itemShortName>("code={0}", code);
        }

        /// <summary>
        /// downloadType is bound as parameter {0} against onlinekey. shopId is always in the array
        /// but {1} only appears when shopId is not 0, so 0 means all shops. text matches substrings
        /// of item name, short name or code.
        /// </summary>
        public IList<Bill_itemShortName> GetItemList(string downloadType, string text, int shopId, int pageNum, int pageSize)
        {
            string wherestr = "onlinekey={0}";
            if (shopId != 0)
            {
                wherestr += " and shopId={1}";
            }
            if (!string.IsNullOrEmpty(text))
            {
                wherestr += " and (itemname like '%" + EscapeSql(text) + "%' or itemshortname like '%" + EscapeSql(text) + "%' or code like '%" + EscapeSql(text) + "%')";
            }
            return Session.GetEntityListByWhere<Bill_itemShortName>(wherestr, new object[] { downloadType, shopId }, pageNum, pageSize, true);
        }

        /// <summary>
        /// Same filters as GetItemList, applied to the sku entry table.
        /// </summary>
        public IList<Bill_skuShortName> GetSkuList(string downloadType, string text, int shopId, int pageNum, int pageSize)
        {
            string wherestr = "onlinekey={0}";
            if (shopId != 0)
            {
                wherestr += " and shopId={1}";
            }
            if (!string.IsNullOrEmpty(text))
            {
                wherestr += " and (itemname like '%" + EscapeSql(text) + "%' or itemshortname like '%" + EscapeSql(text) + "%' or code like '%" + EscapeSql(text) + "%')";
            }
            return Session.GetEntityListByWhere<Bill_skuShortName>(wherestr, new object[] { downloadType, shopId }, pageNum, pageSize, true);
        }

        /// <summary>
        /// Uses the same filters as GetItemList, returning the row count through orderCount and the
        /// page count as result. E.g. 23 rows with pageSize 10 give 2 plus 1 for the remainder, so
        /// 3 pages; 0 rows give 0 pages. pageSize must be nonzero when rows exist, since integer
        /// division by zero throws.
        /// </summary>
        public int GetItemListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount)
        {
            var sql = string.Empty;
            sql += "select Count(id) from bill_itemShortName where ";
            sql += "onlinekey='" + EscapeSql(downloadType) + "' ";
            if (shopId != 0)
            {
                sql += " and shopId=" + shopId;
            }
            if (!string.IsNullOrEmpty(text))
            {
                sql += " and (itemname like '%" + EscapeSql(text) + "%' or itemshortname like '%" + EscapeSql(text) + "%' or code like '%" + EscapeSql(text) + "%')";
            }
            orderCount = Session.ExecuteScalarToInt(sql);
            int pageCount = 0;
            if (orderCount > 0)
            {
                pageCount = orderCount / pageSize;
                if (orderCount % pageSize > 0)
                    pageCount += 1;
            }
            return pageCount;
        }
        /// <summary>
        /// Same counting and page arithmetic as GetItemListCount, on Bill_skuShortName.
        /// </summary>
        public int GetSkuListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount)
        {
            var sql = string.Empty;
            sql += "select Count(id) from Bill_skuShortName where ";
            sql += "onlinekey='" + EscapeSql(downloadType) + "' ";
            if (shopId != 0)
            {
                sql += " and shopId=" + shopId;
            }
            if (!string.IsNullOrEmpty(text))
            {
                sql += " and (itemname like '%" + EscapeSql(text) + "%' or itemshortname like '%" + EscapeSql(text) + "%' or code like '%" + EscapeSql(text) + "%')";
            }
            orderCount = Session.ExecuteScalarToInt(sql);
            int pageCount = 0;
            if (orderCount > 0)
            {
                pageCount = orderCount / pageSize;
                if (orderCount % pageSize > 0)
                    pageCount += 1;
            }
            return pageCount;

        }

        /// <summary>
        /// Unlike InsertOrUpdate, exceptions from UpdateByKey are not caught here.
        /// </summary>
        public void UpdateItemShort(Bill_itemShortName itemShort)
        {
            Session.UpdateByKey(itemShort);
        }

        public Bill_itemShortName GetItemShortByCode(string code, string type)
        {
            return Session.GetFristEntityByWhere<Bill_itemShortName>("code={0} and onlinekey={1}", code, type);
        }
        public Bill_itemShortName GetOrderItemShortByCode(string code)
        {
            // Matches the code where onlinekey is neither listed value, or is null. The null
            // branch is needed because a <> comparison with NULL is not true in SQL.
            return Session.GetFristEntityByWhere<Bill_itemShortName>("(code={0} and onlinekey <> 'ezg_name' and onlinekey <> 'ezg_sku') or (code={0} and onlinekey is null)", code);
        }

        public Bill_skuShortName GetOrderSkuShortByCode(string code, string skuId)
        {
            // Returns the first sku entry with this code and sku id, or whatever
            // GetFristEntityByWhere yields when none matches.
            return Session.GetFristEntityByWhere<Bill_skuShortName>("code={0} and skuid={1}", code, skuId);
        }
    }
}
