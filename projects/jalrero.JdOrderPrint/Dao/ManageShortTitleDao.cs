/*
 * Reads order products and orders, and keeps product short titles ("简码") and weights in step
 * between the short-name tables and the bill_orderproduct rows. Update works per item and
 * UpdateBySku works per SKU. Each builds raw SQL with quotes doubled by EscapeSql, and the user
 * setting SetDownLoadBySkuId decides which of the two may rewrite order product rows. Both then
 * upsert their short-name record by trying an UPDATE and inserting when no row changed. When
 * weights change, they pass matching rows page by page to UpdateOrder, which recomputes each
 * affected order's total weight in one transaction. Each list method pairs with a count method
 * that uses the same filters, so the caller can page through results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using jalrero.JdOrderPrint.DbEntity;
using jalrero.JdOrderPrint.IDao;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil;


namespace jalrero.JdOrderPrint.Dao
{
    /// <summary>
    /// All database work goes through the inherited Session; the class keeps no state of its own.
    /// </summary>
    public class ManageShortTitleDao : CommonBaseDao, IManageShortTitleDao
    {
        /// <summary>
        /// 根据ID获得商品信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id,string code)
        {
            // Result list; it keeps at most one product per Skuonlinekey.
            List<Bill_orderProduct> billOrderProductList = new List<Bill_orderProduct>();
            string WHERE = "";
            object[] args = null;
            // Subquery for the ids of orders that are not deleted; the shop filter is added only
            // when id is positive, so 0 or a negative id searches every shop.
            string strSql = "select id from bill_order where  isDelete=0";
            if (id > 0)
            {
               strSql += String.Format(" and  shopId={0}", id);
            }
            if (string.IsNullOrEmpty(code)){
                // With no search code, the group by collapses rows that share productName,
                // outerCode and skuonlinekey.
                WHERE = "bill_order_id in ("+ strSql + " ) group by productName,outerCode,skuonlinekey having count(*) >0";
            } else {
                // With a code, the text is matched as a substring of product name, short title or
                // outer code, bound through {0}; no grouping is done here, so duplicates are left
                // to the loop below.
                WHERE = "bill_order_id in (" + strSql + " ) and (productName like {0} or shortTitle like {0} or outerCode like {0}) ";
                args = new object[] { "%" + code + "%" };
            }

            IList<Bill_orderProduct> billOrderProducts = Session.GetEntityListByWhere<Bill_orderProduct>(WHERE, args, new string[] {"productName","outerCode","skuonlinekey"});
            // A null result from the query is passed on as null, which differs from the empty list
            // returned when rows exist but none are kept.
            if (billOrderProducts == null) {
                return null ;
            }
            foreach (Bill_orderProduct billOrderProduct in billOrderProducts)
            {
                
                // Only the first row seen for each Skuonlinekey is kept, e.g. two rows with the
                // same SKU key but different outer codes give one entry.
                if (billOrderProductList.FindIndex(p => p.Skuonlinekey == billOrderProduct.Skuonlinekey) < 0)
                {
                    // The kept entity is looked up again by product name and SKU key alone, so the
                    // first matching row in the whole table is returned, without the shop or
                    // isDelete filter used above.
                    Bill_orderProduct billOrderProduct2 = Session.GetFristEntityByWhere<Bill_orderProduct>("productName={0} and skuonlinekey={1}", new object[] { billOrderProduct.Productname, billOrderProduct.Skuonlinekey });
                    if (billOrderProduct2 != null)
                    {
                        billOrderProductList.Add(billOrderProduct2);
                    }
                }
            }
            return billOrderProductList;
        }

        /// <summary>
        /// 删除商品信息
        /// </summary>
        /// <param name="id"></param>
        public void DeleteOrder(int id)
        {
            // Deletes a Bill_orderProduct row by its key.
            Session.DeleteByKey<Bill_orderProduct>(id);
        }

        /// <summary>
        /// 获取订单信息
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrder()
        {
            return Session.GetAllEntity<Bill_order>();
        }

        /// <summary>
        /// 获取订单信息
        /// </summary>
        /// <returns></returns>
        public Bill_order GetOrderById(int id)
        {
            return Session.GetEntityByKey<Bill_order>(id);
        }

        /// <summary>
        /// 修改简码
        /// </summary>
        /// <param name="itemShortName"></param>
        public void Update(Bill_itemShortName itemShortName, bool isDel)
        {
            // With no short name, no weight and no delete flag there is nothing to write.
            if (string.IsNullOrEmpty(itemShortName.Itemshortname) && string.IsNullOrEmpty(itemShortName.Weight) && !isDel)
            {
                return;
            }

            string WHERE = string.Empty;
            string strSql1 = string.Empty;
            string strSql3 = string.Empty;
            string strSql4 = string.Empty;

            // In delete mode both fields are written even when empty; EscapeSql returns null for
            // null, and concatenation turns it into '', so the values are cleared.
            if (isDel)
            {
                strSql1 = "update bill_orderproduct set Shorttitle='" + EscapeSql(itemShortName.Itemshortname) + "',weight='" + EscapeSql(itemShortName.Weight) + "' where ";
                strSql4 = "UPDATE bill_itemShortName SET Itemshortname='" + EscapeSql(itemShortName.Itemshortname) + "',weight='" + EscapeSql(itemShortName.Weight) + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE ";
            }else if (!string.IsNullOrEmpty(itemShortName.Itemshortname))
            {
                // When a short name is given, the weight is also set only if it is not empty.
                strSql1 = "update bill_orderproduct set Shorttitle='" + EscapeSql(itemShortName.Itemshortname) + "'" + (string.IsNullOrEmpty(itemShortName.Weight) ? "" : ",weight='" + EscapeSql(itemShortName.Weight) + "'") + " where ";
                strSql4 = "UPDATE bill_itemShortName SET Itemshortname='" + EscapeSql(itemShortName.Itemshortname) + "'" + (string.IsNullOrEmpty(itemShortName.Weight) ? "" : ",weight='" + EscapeSql(itemShortName.Weight) + "'") + ",modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE ";
            }
            else if (!string.IsNullOrEmpty(itemShortName.Weight))
            {
                // Only a weight is given, so only the weight column changes.
                strSql1 = "update bill_orderproduct set weight='" + EscapeSql(itemShortName.Weight) + "' where ";
                strSql4 = "UPDATE bill_itemShortName SET weight='" + EscapeSql(itemShortName.Weight) + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE ";
            }



            // Rows are matched by Code when present, else by item name; Code is compared with
            // productOnlineKey on order products and with code in bill_itemShortName.
            if (string.IsNullOrEmpty(itemShortName.Code))
            {
                WHERE = " Productname='" + EscapeSql(itemShortName.Itemname) + "'";
                strSql3 = " itemName='" + EscapeSql(itemShortName.Itemname) + "'";
            }
            else
            {
                WHERE = " productOnlineKey='" + EscapeSql(itemShortName.Code) + "'";
                strSql3 = " code='" + EscapeSql(itemShortName.Code) + "'";
            }

            // Order product rows are changed here only when SKU mode is not "true"; UpdateBySku
            // uses the opposite test, so for a given setting only one of the two rewrites order
            // rows, while both still upsert their own short-name table.
            if (ConfigData.GetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "") != "true")
            {
                Session.ExecuteNonQuery(strSql1 + WHERE);
                // Same as isDel or a non-empty weight: order totals are recomputed only when a
                // weight may have changed.
                if (isDel || (!isDel && !string.IsNullOrEmpty(itemShortName.Weight)))
                {
                    int count = Session.ExecuteScalarToInt(@"SELECT COUNT(0) FROM Bill_orderProduct WHERE " + WHERE);
                    if (count > 0)
                    {
                        int maxRecord = 5000;
                        // Page count by ceiling division with floating point, e.g. count 12001
                        // gives 12001 / 5000.0 = 2.4002, so pages 1 to 3.
                        double countPage = Math.Ceiling(count / DataConvert.ToDouble(maxRecord));
                        for (int i = 1; i <= countPage; i++)
                        {
                            IList<Bill_orderProduct> billOrderProductList = null;
                            // Fetches page i (numbered from 1) of up to 5000 matching rows, asking
                            // only for id and Bill_order_id, which is all UpdateOrder needs.
                            billOrderProductList = Session.GetEntityListByWhere<Bill_orderProduct>(WHERE, null, new string[] { "id", "Bill_order_id" }, i, maxRecord, true);
                            UpdateOrder(billOrderProductList, itemShortName.Weight);
                        }
                    }

                }
            }

            // Upsert: if the UPDATE changed no rows, the short-name entity is inserted as given.
            if (Session.ExecuteNonQuery(strSql4 + strSql3) <= 0)
            {

                // On this insert path the time is set on the entity itself; the UPDATE path writes
                // it as a formatted string instead.
                itemShortName.Modifytime = DateTime.Now;
                Session.Insert<Bill_itemShortName>(itemShortName);

            }


        }

        /// <summary>
        /// 修改简码
        /// </summary>
        /// <param name="itemShortName"></param>
        public void UpdateBySku(Bill_skuShortName itemShortName, bool isDel)
        {
            // Same rules as Update, but for the per-SKU table bill_skuShortName.
            if (string.IsNullOrEmpty(itemShortName.ItemShortName) && string.IsNullOrEmpty(itemShortName.Weight) && !isDel)
            {
                return;
            }

            string WHERE = string.Empty;
            string strSql1 = string.Empty;
            string strSql3 = string.Empty;
            string strSql4 = string.Empty;

            if (isDel)
            {
                strSql1 = "update bill_orderproduct set Shorttitle='" + EscapeSql(itemShortName.ItemShortName) + "',weight='" + EscapeSql(itemShortName.Weight) + "' where ";
                strSql4 = "UPDATE bill_skuShortName SET Itemshortname='" + EscapeSql(itemShortName.ItemShortName) + "',weight='" + EscapeSql(itemShortName.Weight) + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE ";
            }
            else if (!string.IsNullOrEmpty(itemShortName.ItemShortName))
            {
                strSql1 = "update bill_orderproduct set Shorttitle='" + EscapeSql(itemShortName.ItemShortName) + "'" + (string.IsNullOrEmpty(itemShortName.Weight) ? "" : ",weight='" + EscapeSql(itemShortName.Weight) + "'") + " where ";
                strSql4 = "UPDATE bill_skuShortName SET Itemshortname='" + EscapeSql(itemShortName.ItemShortName) + "'" + (string.IsNullOrEmpty(itemShortName.Weight) ? "" : ",weight='" + EscapeSql(itemShortName.Weight) + "'") + ",modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE ";
            }
            else if (!string.IsNullOrEmpty(itemShortName.Weight))
            {
                strSql1 = "update bill_orderproduct set weight='" + EscapeSql(itemShortName.Weight) + "' where ";
                strSql4 = "UPDATE bill_skuShortName SET weight='" + EscapeSql(itemShortName.Weight) + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE ";
            }

            if (string.IsNullOrEmpty(itemShortName.Code))
            {
                // Each match also requires the SKU: skuOnlineKey on order products and skuId in
                // the short-name table.
                WHERE = " Productname='" + EscapeSql(itemShortName.Itemname) + "' and skuOnlineKey='" + EscapeSql(itemShortName.SkuId) + "'";
                strSql3 = " itemName='" + EscapeSql(itemShortName.Itemname) + "' and skuId='" + EscapeSql(itemShortName.SkuId) + "'";
            }
            else
            {
                WHERE = " productOnlineKey='" + EscapeSql(itemShortName.Code) + "' and skuOnlineKey='" + EscapeSql(itemShortName.SkuId) + "'";
                strSql3 = " code='" + EscapeSql(itemShortName.Code) + "'  and skuId='" + EscapeSql(itemShortName.SkuId) + "'";
            }

            // Order product rows are changed here only when SKU mode is "true".
            if (ConfigData.GetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "") == "true")
            {
                Session.ExecuteNonQuery(strSql1 + WHERE);
                if (isDel || (!isDel && !string.IsNullOrEmpty(itemShortName.Weight)))
                {
                    int count = Session.ExecuteScalarToInt(@"SELECT COUNT(0) FROM Bill_orderProduct WHERE " + WHERE);
                    if (count > 0)
                    {
                        int maxRecord = 5000;
                        double countPage = Math.Ceiling(count / DataConvert.ToDouble(maxRecord));
                        for (int i = 1; i <= countPage; i++)
                        {
                            IList<Bill_orderProduct> billOrderProductList = null;
                            // The page columns match Update so that UpdateOrder receives the order
                            // ids it needs.
                            billOrderProductList = Session.GetEntityListByWhere<Bill_orderProduct>(WHERE, null, new string[] { "id" , "Bill_order_id"}, i, maxRecord, true);
                            UpdateOrder(billOrderProductList, itemShortName.Weight);
                        }
                    }

                }
            }

            // Upserts the SKU record the same way: insert when the UPDATE changed no rows.
            if (Session.ExecuteNonQuery(strSql4 + strSql3) <= 0)
            {

                itemShortName.ModifyTime = DateTime.Now;
                Session.Insert<Bill_skuShortName>(itemShortName);

            }


        }

        /// <summary>
        /// 更新订单商品重量时刷新
        /// </summary>
        /// <param name="idList"></param>
        public void UpdateOrder(IList<Bill_orderProduct> billOrderProductList,string Weight)
        {
            // A null or empty list does nothing, so no transaction is started.
            if (billOrderProductList != null && billOrderProductList.Count > 0)
            {
                // The same session object is used for begin, the queries, commit and rollback.
                var session = Session;
                session.BeginTransaction();
                try
                {
                    foreach (var item in billOrderProductList)
                    {
                        // The total covers every product line of the order, not only the lines
                        // that changed.
                        decimal sum=new decimal();

                        // Loads weight and quantity for all lines of this order, e.g. weights
                        // "0.5" ×2 and "1.2" ×1 give 2.2.
                        IList<Bill_orderProduct> bill_OrderProducts = session.GetEntityListByWhere<Bill_orderProduct>("Bill_order_id={0}", new object[] { item.Bill_order_id },new string[] {"weight","nums"},true);

                        if (bill_OrderProducts.Count > 0)
                        {
                            foreach (var bill_OrderProduct in bill_OrderProducts)
                            {
                                sum += DataConvert.ToDecimal(bill_OrderProduct.Weight) * bill_OrderProduct.Nums;
                            }
                        }
                        // An order that appears more than once in the list is recomputed each time
                        // and gets the same total.
                        session.ExecuteNonQuery("update bill_order set weight="+sum.ToString()+" where id="+item.Bill_order_id.ToString());

                    }
                    session.Commit();
                }
                catch (Exception ex)
                {
                    // Any failure undoes every order weight written in this call; the error is
                    // logged and not rethrown, so the caller cannot tell it failed.
                    session.Rollback();
                    Log.WriteLog("更新订单失败，原因：" + ex.Message.ToString());
                }
            }
        }

        /// <summary>
        /// 插入或更新简码
        /// </summary>
        /// <param name="itemShort"></param>
        public void InsertOrUpdate(Bill_itemShortName itemShort)
        {
            try
            {
                // Upsert by primary key; errors are logged and swallowed.
                Session.InsertOrUpdateByKey<Bill_itemShortName>(itemShort);                
            }
            catch(Exception ex) {
                Log.WriteLog(ex.Message);
            }
        }

        /// <summary>
        /// 插入或更新简码
        /// </summary>
        /// <param name="itemShort"></param>
        public void InsertOrUpdateSku(Bill_skuShortName itemShort)
        {
            try
            {
                // Same as InsertOrUpdate, for the per-SKU table.
                Session.InsertOrUpdateByKey<Bill_skuShortName>(itemShort);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
        }

        /// <summary>
        /// 通过编码获取简码匹配方式
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public IList<Bill_itemShortName> GetItemShortByCode(string code)
        {
            // Returns every short-name row with this code, whatever its onlinekey.
            return Session.GetEntityListByWhere<Bill_itemShortName>("code={0}", new object[] { code });
        }


        /// <summary>
        /// 通过编码获取简码
        /// </summary>
        /// <param name="code"></param>
        /// <param name="type"></param>       
        /// <returns></returns>
        public Bill_itemShortName GetItemShortByCode(string code, string type)
        {
            // The type argument is compared with the onlinekey column.
            return Session.GetFristEntityByWhere<Bill_itemShortName>("code={0} and onlinekey={1}", new object[] { code, type});
        }

        public Bill_itemShortName GetOrderItemShortByCode(string code)
        {
            // Excludes the ezg_name and ezg_sku keys; the separate null branch is needed because
            // in SQL "<>" against NULL is not true, so rows with no onlinekey would otherwise be
            // dropped.
            return Session.GetFristEntityByWhere<Bill_itemShortName>("(code={0} and onlinekey <> 'ezg_name' and onlinekey <> 'ezg_sku') or (code={0} and onlinekey is null)", new object[] { code});
        }

        public Bill_skuShortName GetOrderSkuShortByCode(string code,string skuId)
        {
            // First per-SKU short-name row for this code and SKU id.
            return Session.GetFristEntityByWhere<Bill_skuShortName>("code={0} and skuid={1}", new object[] { code, skuId });
        }



        /// <summary>
        /// 通过搜索条件查找商品简码
        /// </summary>       
        /// <param name="text">搜索文本内容</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns></returns>
        public IList<Bill_itemShortName> GetItemList(string downloadType,string text, int shopId, int pageNum, int pageSize)
        {
            // The argument array always holds three values at fixed positions, so {1} is the shop
            // and {2} the search pattern whether or not the earlier clauses are present.
            string WHERE = @"onlinekey={0}";
            if (shopId != 0)
                WHERE += " and shopId={1}";

            if (!string.IsNullOrEmpty(text))
            {
                WHERE = WHERE + " and (itemname like {2} or itemshortname like {2} or code like {2})";
            }

            // Returns one page of rows; GetItemListCount applies the same filters to give the
            // total and the number of pages.
            return Session.GetEntityListByWhere<Bill_itemShortName>(WHERE, new object[] { downloadType,shopId, "%" + text + "%" }, pageNum, pageSize, true);
        }

        /// <summary>
        /// 通过搜索条件查找商品简码
        /// </summary>       
        /// <param name="text">搜索文本内容</param>
        /// <param name="shopId">店铺ID</param>
        /// <returns></returns>
        public IList<Bill_skuShortName> GetSkuList(string downloadType, string text, int shopId, int pageNum, int pageSize)
        {
            string WHERE = @"onlinekey={0}";
            if (shopId != 0)
                WHERE += " and shopId={1}";

            if (!string.IsNullOrEmpty(text))
            {
                WHERE = WHERE + " and (itemname like {2} or itemshortname like {2} or code like {2})";
            }

            return Session.GetEntityListByWhere<Bill_skuShortName>(WHERE, new object[] { downloadType, shopId, "%" + text + "%" }, pageNum, pageSize, true);
        }

        /// <summary>
        /// 获取商品简码列表总页数    
        /// </summary>
        /// <param name="text"></param>
        /// <param name="shopId"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public int GetItemListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount)
        {
            
            string WHERE = string.Empty;
            // Builds the count query as literal SQL text, with EscapeSql doubling quotes, instead
            // of placeholders, but with the same filters as GetItemList.
            WHERE += @"select Count(id) from bill_itemShortName where ";
            WHERE = WHERE + "onlinekey='" + EscapeSql(downloadType) + "' " ;
            if (shopId != 0)
            {
                WHERE = WHERE + " and shopId=" + shopId.ToString();
            }
            

            if (!string.IsNullOrEmpty(text))
            {
                string escapedText = EscapeSql(text);
                WHERE = WHERE + " and (itemname like '%" + escapedText + "%' or itemshortname like '%" + escapedText + "%' or code like '%" + escapedText + "%')";
            }

            // orderCount returns the total row count to the caller, along with the page count.
            orderCount = Session.ExecuteScalarToInt(WHERE);
            int pageCount = 0;
            if (orderCount > 0)
            {
                // Ceiling division, e.g. 45 rows with pageSize 20 gives 2 with remainder 5, so 3
                // pages; zero rows give 0 pages, and pageSize must be positive whenever any row
                // matches.
                pageCount = orderCount / pageSize;
                if (orderCount % pageSize > 0)
                    pageCount++;
            }
            return pageCount; 
        }

        /// <summary>
        /// Count and page total for GetSkuList, using the same rules as GetItemListCount on
        /// bill_skuShortName.
        /// </summary>
        public int GetSkuListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount)
        {

            string WHERE = string.Empty;
            WHERE += @"select Count(id) from Bill_skuShortName where ";
            WHERE = WHERE + "onlinekey='" + EscapeSql(downloadType) + "' ";
            if (shopId != 0)
            {
                WHERE = WHERE + " and shopId=" + shopId.ToString();
            }


            if (!string.IsNullOrEmpty(text))
            {
                string escapedText = EscapeSql(text);
                WHERE = WHERE + " and (itemname like '%" + escapedText + "%' or itemshortname like '%" + escapedText + "%' or code like '%" + escapedText + "%')";
            }

            orderCount = Session.ExecuteScalarToInt(WHERE);
            int pageCount = 0;
            if (orderCount > 0)
            {
                pageCount = orderCount / pageSize;
                if (orderCount % pageSize > 0)
                    pageCount++;
            }
            return pageCount;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' literal, e.g. a'b becomes
        /// a''b; null is returned unchanged.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
