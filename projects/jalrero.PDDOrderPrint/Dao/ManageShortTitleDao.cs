/*
 * Reads and writes product short titles, weights and storage locations, both in the short-name
 * tables (bill_itemShortName, bill_skuShortName) and copied onto order lines (bill_orderproduct)
 * and orders (bill_order). Update and UpdateBySku first write the new value onto the matching
 * order lines. They then page through those lines and call UpdateOrder or UpdateOrderLocation,
 * which rebuild the order-level totals from every line of each affected order. Last, they update
 * or insert the short-name row. The user setting SetDownLoadBySkuId picks which of the two writes
 * to order lines: Update does when it is not "true", UpdateBySku only when it is. The remaining
 * methods are lookups, paged searches and page counts over the same tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.PDDOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using jalrero.PDDOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace jalrero.PDDOrderPrint.Dao
{
    public class ManageShortTitleDao : CommonBaseDao, IManageShortTitleDao
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            // Doubles each single quote so the value can sit inside a single-quoted SQL literal,
            // e.g. O'Neil becomes O''Neil. Null stays null, and string concatenation turns it into
            // an empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 查询商品
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code)
        {
            // Builds a list of distinct products from the order lines of non-deleted orders. Rows
            // without an outer code are distinct by product name, and rows with one are distinct
            // by outer code. For each survivor it then returns the first stored row with the same
            // name and code.
            List<Bill_orderProduct> resultList = new List<Bill_orderProduct>();

            string whereStr = string.Empty;
            // Subquery of order ids. A positive id narrows it to one shop, and zero or a negative
            // id keeps every shop.
            string shopStr = "select id from bill_order where  isDelete=0";
            if (id > 0)
            {
                shopStr += string.Format(" and  shopId={0}",id);
            }
            if (string.IsNullOrEmpty(code))
            {
                // With no search text, grouping on productName and outerCode gives one row per
                // name/code pair; the having clause keeps every group.
                whereStr ="bill_order_id in ("+shopStr+" ) group by productName,outerCode having count(*) >0";
            }
            else
            {
                // With search text, the text is matched as a substring of product name, short
                // title or outer code, and nothing is grouped, so duplicates reach the
                // de-duplication below.
                whereStr= string.Format("bill_order_id in (" + shopStr + " ) and (productName like '%{0}%' or shortTitle like '%{0}%' or outerCode like '%{0}%') ",SqlEscape(code));
            }

            // Results come back sorted by productName and then outerCode, so the first row kept
            // for each name or code is the first in that order.
            IList<Bill_orderProduct> billOrderProductList = base.Session.GetEntityListByWhere<Bill_orderProduct>(whereStr, null, "productName","outerCode");
            // A null list from the session is passed on as null rather than an empty list.
            if (null == billOrderProductList) return null;
            IList<Bill_orderProduct> billOrderProductsByNoCodeList = new List<Bill_orderProduct>();
            IList<Bill_orderProduct> billOrderProductsByNameList = new List<Bill_orderProduct>();
            //数据去重，先放无编码的商品(按名称去重),再放有编码的商品(按编码去重)
            foreach (var bop in billOrderProductList)
            {
                // Splits the rows by whether an outer code is present. The list name ByNameList
                // holds the rows that do have a code.
                if (string.IsNullOrEmpty(bop.Outercode))
                {
                    billOrderProductsByNoCodeList.Add(bop);
                }
                else
                {
                    billOrderProductsByNameList.Add(bop);
                }
            }
            //先将输入名字 模糊查询的数据所在订单数据放入列表--避免部分数据范去重导致误差；
            foreach (var billOrderProduct in billOrderProductsByNoCodeList)
            {
                // Keeps only the first code-less row for each product name, e.g. two rows named A
                // give one A.
                if (resultList.FindIndex(p => p.Productname == billOrderProduct.Productname) < 0)
                {
                    resultList.Add(billOrderProduct);
                }
            }
            //再将输入code查询的数据所在订单添加进去--避免列表已经添加了输入名字 模糊查询的数据所在订单数据，但是跟输入code数据是重复所在的情况下，必须带出来；
            foreach (var billOrderProduct in billOrderProductsByNameList)
            {
                // Keeps the first row per outer code. Code-less rows already in the list have a
                // null or empty code and never equal a non-empty one, so they block nothing.
                // Example: (A,""),(A,""),(B,"X1"),(C,"X1") ends as (A,""),(B,"X1").
                if (resultList.FindIndex(p => p.Outercode == billOrderProduct.Outercode) < 0)
                {
                    resultList.Add(billOrderProduct);
                }
            }

            IList<Bill_orderProduct> billOrderProducts = new List<Bill_orderProduct>();

            foreach (var item in resultList)
            {
                // Quotes are doubled on the in-memory entity itself so the name can be
                // concatenated into the lookup below. These altered objects are not returned.
                if (!string.IsNullOrEmpty(item.Productname) && item.Productname.Contains("'"))
                {
                    item.Productname = item.Productname.Replace("'", "''");
                }

                if (!string.IsNullOrEmpty(item.Outercode) && item.Outercode.Contains("'"))
                {
                    item.Outercode =item.Outercode.Replace("'", "''");
                }
                // Looks up the first order line with exactly this name and code, with no shop or
                // isDelete condition. The fetched entity, not the de-duplicated one, goes into the
                // result.
                Bill_orderProduct billOrderProduct = base.Session.GetFristEntityByWhere<Bill_orderProduct>("productName='" + item.Productname + "' and outerCode='" + item.Outercode + "'");
                // When the lookup finds nothing the product is dropped, so the result can be
                // shorter than the de-duplicated list.
                if (null != billOrderProduct)
                {
                    billOrderProducts.Add(billOrderProduct);
                }
            }
          
          
            return billOrderProducts;
        }

        /// <summary>
        /// 删除订单数据
        /// </summary>
        /// <param name="id"></param>
        public void DeleteOrder(int id)
        {
            // Deletes one bill_orderProduct row by its key; the parent bill_order row is left as
            // it is.
            base.Session.DeleteByKey<Bill_orderProduct>(id);
        }

        /// <summary>
        /// 更新订单表数据(不根据skuid修改)
        /// </summary>
        /// <param name="itemShortName"></param>
        /// <param name="isDel"></param>
        public void Update(Bill_itemShortName itemShortName, bool isDel)
        {
            // Without delete mode there must be a short name or a weight to write; otherwise
            // nothing happens, not even the short-name table upsert.
            if (string.IsNullOrEmpty(itemShortName.Itemshortname) && string.IsNullOrEmpty(itemShortName.Weight) && !isDel) return;

            string updateField = string.Empty;
            string orderCondition = string.Empty;
            string updateSql = string.Empty;
            string argToUpdateBShortSql = string.Empty;
            string argToUpdateBillShortSql = string.Empty;
            // Delete mode writes both short title and weight whatever they hold, so empty or null
            // values clear the columns to ''. Otherwise the short name wins: if both are set, only
            // the short name is written and updateField is "Name".
            if (isDel)
            {
                updateField = "All";
                updateSql = "update bill_orderproduct set Shorttitle='" + SqlEscape(itemShortName.Itemshortname) + "',weight='" + SqlEscape(itemShortName.Weight) + "' where ";
                argToUpdateBillShortSql = "UPDATE bill_itemShortName SET Itemshortname='" + SqlEscape(itemShortName.Itemshortname) + "',weight='" + SqlEscape(itemShortName.Weight) + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE ";
            }
            else if (!string.IsNullOrEmpty(itemShortName.Itemshortname))
            {
                updateField = "Name";
                updateSql = "update bill_orderproduct set Shorttitle='" + SqlEscape(itemShortName.Itemshortname) + "' where ";
                argToUpdateBillShortSql = "UPDATE bill_itemShortName SET Itemshortname='" + SqlEscape(itemShortName.Itemshortname) + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE ";
            }
            else if (!string.IsNullOrEmpty(itemShortName.Weight))
            {
                updateField = "Weight";
                updateSql = "update bill_orderproduct set weight='" + SqlEscape(itemShortName.Weight) + "' where ";
                argToUpdateBillShortSql = "UPDATE bill_itemShortName SET weight='" + SqlEscape(itemShortName.Weight) + "',modifytime='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE ";
            }

            // Rows are matched by outer code when a code is given, otherwise by product name. The
            // same choice builds the condition for the short-name table.
            if (string.IsNullOrEmpty(itemShortName.Code))
            {
                orderCondition = " Productname='" + SqlEscape(itemShortName.Itemname) + "'";
                argToUpdateBShortSql = " itemName='" + SqlEscape(itemShortName.Itemname) + "'";
            }
            else
            {
                orderCondition = " outerCode='" + SqlEscape(itemShortName.Code) + "'";
                argToUpdateBShortSql = " code='" + SqlEscape(itemShortName.Code) + "'";
            }
            // Order rows are rewritten here only when SKU-based download is not switched on;
            // UpdateBySku covers the case where it is "true".
            if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "") != "true")
            {
                // The line update runs before the recount and recomputation so that UpdateOrder
                // reads the new short titles and weights.
                base.Session.ExecuteNonQuery(updateSql + orderCondition);

                // The count sets the number of pages. For example, 12001 matching lines with 5000
                // per page gives Math.Ceiling(2.4002) = 3 pages.
                int count = base.Session.ExecuteScalarToInt("SELECT COUNT(0) FROM Bill_orderProduct WHERE " + orderCondition);
                if (count > 0)
                {
                    //每次取5000笔数据
                    int pagesize = 5000;
                    //计算总页数
                    double pcount = Math.Ceiling((DataConvert.ToDouble(count) / pagesize));
                    for (int pageid = 1; pageid <= pcount; pageid++)
                    {
                        //取当前页数
                        var bpList = base.Session.GetEntityListByWhere<Bill_orderProduct>(orderCondition, null, new string[] { "id", "Bill_order_id" }, pageid, pagesize, true);
                        // Each page is recomputed in its own transaction. A failed page is rolled
                        // back and logged inside UpdateOrder, and the loop goes on.
                        UpdateOrder(bpList, updateField);
                    }

                }
            }

            // ExecuteNonQuery returns the affected row count. When no short-name row matched, the
            // entity is inserted with the current time, so the table always ends up holding the
            // value.
            if (base.Session.ExecuteNonQuery(argToUpdateBillShortSql + argToUpdateBShortSql) <= 0)
            {
                itemShortName.Modifytime = DateTime.Now;
                base.Session.Insert<Bill_itemShortName>(itemShortName);
            }
        }
        /// <summary>
        /// 更新订单表数据(根据skuid修改)
        /// </summary>
        /// <param name="itemShortName"></param>
        /// <param name="isDel"></param>
        public void UpdateBySku(Bill_skuShortName itemShortName, bool isDel)
        {
            // Like Update, but keyed by product plus SKU outer code, and also carrying a storage
            // location. It returns early only when name, weight and location are all empty and not
            // in delete mode.
            if (string.IsNullOrEmpty(itemShortName.ItemShortName) && string.IsNullOrEmpty(itemShortName.Weight) && string.IsNullOrEmpty(itemShortName.Location) && !isDel) return;

            string updateField = string.Empty;
            string orderCondition = string.Empty;
            string updateSql = string.Empty;
            string argToUpdateBShortSql = string.Empty;
            string argToUpdateBillShortSql = string.Empty;

            if (isDel)
            {
                updateField = "All";
                updateSql = "update bill_orderproduct set Shorttitle='" + SqlEscape(itemShortName.ItemShortName) + "',weight='" + SqlEscape(itemShortName.Weight) + "' where ";
                // Delete mode also resets the location in bill_skuShortName. Empty values become
                // '' here as well.
                argToUpdateBillShortSql = "UPDATE bill_skuShortName SET Itemshortname='" + SqlEscape(itemShortName.ItemShortName) + "',weight='" + SqlEscape(itemShortName.Weight) + "',location='" + SqlEscape(itemShortName.Location) + "',modifytime='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE ";
            }
            else if (!string.IsNullOrEmpty(itemShortName.ItemShortName))
            {
                updateField = "Name";
                updateSql = "update bill_orderproduct set Shorttitle='" + SqlEscape(itemShortName.ItemShortName) + "' where ";
                argToUpdateBillShortSql = "UPDATE bill_skuShortName SET Itemshortname='" + SqlEscape(itemShortName.ItemShortName) + "',modifytime='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE ";
            }
            else if (!string.IsNullOrEmpty(itemShortName.Weight))
            {
                updateField = "Weight";
                updateSql = "update bill_orderproduct set weight='" + SqlEscape(itemShortName.Weight) + "' where ";
                argToUpdateBillShortSql = "UPDATE bill_skuShortName SET weight='" + SqlEscape(itemShortName.Weight) + "',modifytime='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE ";
            }
            else if (!string.IsNullOrEmpty(itemShortName.Location))
            {
                // A location-only change has no order-line UPDATE. updateSql stays empty, which is
                // why the code below branches on updateField.
                updateField = "Location";
                argToUpdateBillShortSql = "UPDATE bill_skuShortName SET location='" + SqlEscape(itemShortName.Location) + "',modifytime='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' WHERE ";
            }

            if (string.IsNullOrEmpty(itemShortName.Code))
            {
                // Order lines are matched on product name or productonlinekey together with
                // skuoutercode. The short-name table is matched on itemName or code together with
                // skuId.
                orderCondition = " Productname='" + SqlEscape(itemShortName.Itemname) + "' and skuoutercode='" + SqlEscape(itemShortName.SkuId) + "'";
                argToUpdateBShortSql = " itemName='" + SqlEscape(itemShortName.Itemname) + "' and skuId='" + SqlEscape(itemShortName.SkuId) + "'";
            }
            else
            {
                orderCondition = " productonlinekey='" + SqlEscape(itemShortName.Code) + "' and skuoutercode='" + SqlEscape(itemShortName.SkuId) + "'";
                argToUpdateBShortSql = " code='" + SqlEscape(itemShortName.Code) + "'  and skuId='" + SqlEscape(itemShortName.SkuId) + "'";
            }
            // The inverse of the check in Update: order rows are touched only when SKU-based
            // download is "true".
            if (Renrafen.ToolBox.Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "SetDownLoadBySkuId", "SetDownLoadBySkuIdValue", "") == "true")
            {
                // A "Location" update field means only a location is being set, so the line UPDATE
                // (which would be empty) is skipped.
                if (updateField != "Location")
                {
                    base.Session.ExecuteNonQuery(updateSql + orderCondition);
                }               

                int count = base.Session.ExecuteScalarToInt("SELECT COUNT(0) FROM Bill_orderProduct WHERE " + orderCondition);
                if (count > 0)
                {
                    //每次取5000笔数据
                    int pagesize =5000;
                    //计算总页数
                    double pcount = Math.Ceiling((DataConvert.ToDouble(count) / pagesize));
                    for (int pageid = 1; pageid <= pcount; pageid++)
                    {
                        //取当前页数
                        var bpList = base.Session.GetEntityListByWhere<Bill_orderProduct>(orderCondition, null, new string[] { "id", "Bill_order_id", "Outercode", "Skuoutercode" }, pageid, pagesize, true);
                        if (updateField != "Location")
                        {
                            UpdateOrder(bpList, updateField);
                            // Delete mode also rebuilds each order's location string, using the
                            // location carried in itemShortName.
                            if (isDel)
                            {
                                UpdateOrderLocation(bpList, itemShortName.Location);
                            }
                        }
                        else
                        {
                            UpdateOrderLocation(bpList,itemShortName.Location);
                        }
                    }
                }
            }
            
            // Same update-or-insert of the short-name row as in Update, keyed on code or item name
            // plus skuId.
            if (base.Session.ExecuteNonQuery(argToUpdateBillShortSql + argToUpdateBShortSql) <= 0)
            {
                itemShortName.ModifyTime = DateTime.Now;
                base.Session.Insert<Bill_skuShortName>(itemShortName);
            }
        }

        /// <summary>
        /// For each given line, reloads every line of its order and rebuilds that order's weight
        /// and short title from them. An order that appears on several lines of the page is
        /// recomputed each time with the same result. The whole list shares one transaction.
        /// </summary>
        public void UpdateOrder(IList<Bill_orderProduct> billOrderProductList, string UpdateField)
        {
            if (null != billOrderProductList && billOrderProductList.Count > 0)
            {
                Renrafen.DataUtil.Session session = base.Session;
                session.BeginTransaction();
                try
                {
                    foreach (Bill_orderProduct model in billOrderProductList)
                    {
                        // The weight and title start from zero and empty for each order, so
                        // nothing carries over from the previous order.
                        decimal weight = new decimal();
                        weight = 0;
                        string shortTitle = string.Empty;
                        // All lines of the parent order, with only Shorttitle, weight and nums
                        // loaded.
                        IList<Bill_orderProduct> ord_Pro = session.GetEntityListByWhere<Bill_orderProduct>("Bill_order_id={0}", new object[] { model.Bill_order_id }, new string[] { "Shorttitle", "weight", "nums" }, true);
                        if (ord_Pro.Count > 0)
                        {

                            foreach (Bill_orderProduct item in ord_Pro)
                            {
                                // The order weight is the sum of line weight times quantity, e.g.
                                // "0.5"×2 plus "1.2"×1 gives 2.2.
                                weight += (DataConvert.ToDecimal(item.Weight) * item.Nums);

                                if (!string.IsNullOrEmpty(item.Shorttitle))
                                {
                                    // Empty short titles are skipped. The rest are joined with
                                    // commas, e.g. "A,B,", and the trailing comma is trimmed when
                                    // written.
                                    shortTitle += (item.Shorttitle) + ",";
                                }

                            }
                            // Only "Weight", "Name" and "All" write anything; any other field
                            // value, such as "Location", leaves the order unchanged.
                            if (UpdateField == "Weight")
                            {
                                session.ExecuteNonQuery("update bill_order set weight=" + weight.ToString() + " where id=" + model.Bill_order_id.ToString());
                            }
                            else if (UpdateField == "Name")
                            {
                                session.ExecuteNonQuery("update bill_order set shortTitle='" + SqlEscape(shortTitle.Trim(',')) + "' where id=" + model.Bill_order_id.ToString());
                            }
                            else if (UpdateField == "All")
                            {
                                session.ExecuteNonQuery("update bill_order set shortTitle='" + SqlEscape(shortTitle.Trim(',')) + "',weight=" + weight.ToString() + " where id=" + model.Bill_order_id.ToString());
                            }
                        }
                    }
                    session.Commit();

                }
                catch (Exception ex)
                {
                    // The exception is logged and not rethrown, so the caller cannot tell that
                    // this batch was rolled back.
                    session.Rollback();
                    Log.WriteLog("更新订单失败，原因：" + ex.Message.ToString());
                }


            }

        }

        /// <summary>
        /// Rebuilds each affected order's comma-joined location string. Within the order, the line
        /// matching the changed product and SKU takes the new Location, and every other line takes
        /// its stored location from bill_skuShortName.
        /// </summary>
        public void UpdateOrderLocation(IList<Bill_orderProduct> billOrderProductList,string Location)
        {
            if (null != billOrderProductList && billOrderProductList.Count > 0)
            {
                Renrafen.DataUtil.Session session = base.Session;
                session.BeginTransaction();
                try
                {
                    foreach (Bill_orderProduct model in billOrderProductList)
                    {
                        string locationTitle = string.Empty;
                        IList<Bill_orderProduct> ord_Pro = session.GetEntityListByWhere<Bill_orderProduct>("Bill_order_id={0}", new object[] { model.Bill_order_id }, new string[] { "Outercode", "Skuoutercode" }, true);
                        if (ord_Pro.Count > 0)
                        {
                            foreach (Bill_orderProduct item in ord_Pro)
                            {
                                // Lines are matched on both outer code and SKU outer code, so
                                // other SKUs of the same product keep their own stored locations.
                                if (model.Outercode == item.Outercode && model.Skuoutercode == item.Skuoutercode)
                                {
                                    // The new location is appended even when it is empty. That
                                    // leaves a bare comma, which the Trim at the end removes only
                                    // when it is at the start or end of the string.
                                    locationTitle += Location + ",";
                                }
                                else
                                {
                                    // This lookup runs inside the open transaction, once for each
                                    // other line in the order.
                                    Bill_skuShortName skuOrder = GetOrderSkuShortByCode(item.Outercode, item.Skuoutercode);
                                    // Lines with no SKU short-name row, or with an empty location,
                                    // add nothing to the string.
                                    if (skuOrder != null && !string.IsNullOrEmpty(skuOrder.Location))
                                    {
                                       
                                        locationTitle += skuOrder.Location + ",";
                                    }

                                }

                               
                            }
                        }
                        // The write runs even when the order has no lines, in which case Location
                        // is set to an empty string.
                        session.ExecuteNonQuery("update bill_order set Location='" + SqlEscape(locationTitle.Trim(',')) + "' where id=" + model.Bill_order_id.ToString());
                    }
                    session.Commit();

                }
                catch (Exception ex)
                {
                    // As in UpdateOrder, a failure rolls back the whole batch and is only logged.
                    session.Rollback();
                    Log.WriteLog("更新订单货位失败，原因：" + ex.Message.ToString());
                }
            }

        }

        /// <summary>
        /// 查询所有订单
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrder()
        {
            // Returns every bill_order row, with no isDelete or shop filter.
            return base.Session.GetAllEntity<Bill_order>();
        }
        public Bill_order GetOrderById(int id)
        {
            // Looks up a single order by its primary key.
            return base.Session.GetEntityByKey<Bill_order>(id);
        }
        /// <summary>
        /// 插入简称数据
        /// </summary>
        /// <param name="itemShort"></param>
        public void InsertOrUpdate(Bill_itemShortName itemShort)
        {
            try
            {
                // Errors are logged and swallowed, so the caller cannot tell whether the row was
                // saved.
                base.Session.InsertOrUpdateByKey<Bill_itemShortName>(itemShort);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
        }

        /// <summary>
        /// 插入简称数据
        /// </summary>
        /// <param name="itemShort"></param>
        public void InsertOrUpdateSku(Bill_skuShortName itemShort)
        {
            try
            {
                // Same swallow-and-log handling as InsertOrUpdate, for the SKU short-name table.
                base.Session.InsertOrUpdateByKey<Bill_skuShortName>(itemShort);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.Message);
            }
        }

        /// <summary>
        /// 查询简称表数据
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public IList<Bill_itemShortName> GetItemShortByCode(string code)
        {
            // Returns every item short-name row with this code, whatever its onlinekey.
            return base.Session.GetEntityListByWhere<Bill_itemShortName>("code={0}", code);
        }
        /// <summary>
        /// 查询简称表数据
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public IList<Bill_skuShortName> GetSkuShortByCode(string code)
        {
            // Returns every SKU short-name row with this code, across all SKUs.
            return base.Session.GetEntityListByWhere<Bill_skuShortName>("code={0}", code);
        }

      
        /// <summary>
        /// 带搜索条件查询
        /// </summary>
        /// <param name="text"></param>
        /// <param name="shopId"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public IList<Bill_itemShortName> GetItemList(string downloadType, string text, int shopId, int pageNum, int pageSize)
        {
            // {0} and {1} are placeholders filled from the argument array below. When shopId is 0,
            // {1} never appears in the condition and the shopId argument goes unused.
            string condition = "onlinekey={0}";
            if (shopId != 0)
            {
                condition += " and shopId={1}";
            }
            if (!string.IsNullOrEmpty(text))
            {               
                // The search text is matched as a substring of item name, short name or code, with
                // quotes doubled so it fits inside the literal.
                condition = condition + " and (itemname like '%" + SqlEscape(text) + "%' or itemshortname like '%" + SqlEscape(text) + "%' or code like '%" + SqlEscape(text) + "%')";
            }

            // Returns one page of pageSize rows for pageNum, using the same filter as
            // GetItemListCount.
            return Session.GetEntityListByWhere<Bill_itemShortName>(condition, new object[] { downloadType, shopId }, pageNum, pageSize, true);
        }

        /// <summary>
        /// 带搜索条件查询
        /// </summary>
        /// <param name="text"></param>
        /// <param name="shopId"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public IList<Bill_skuShortName> GetSkuList(string downloadType, string text, int shopId, int pageNum, int pageSize)
        {
            // Same filter as GetItemList, applied to the SKU short-name table.
            string condition = "onlinekey={0}";
            if (shopId != 0)
            {
                condition += " and shopId={1}";
            }
            if (!string.IsNullOrEmpty(text))
            {
                condition = condition + " and (itemname like '%" + SqlEscape(text) + "%' or itemshortname like '%" + SqlEscape(text) + "%' or code like '%" + SqlEscape(text) + "%')";
            }

            // Returns one page, using the filter GetSkuListCount counts with.
            return Session.GetEntityListByWhere<Bill_skuShortName>(condition, new object[] { downloadType, shopId }, pageNum, pageSize, true);
        }

        /// <summary>
        /// 根据搜索条件获取满足要求的记录总数
        /// </summary>
        /// <param name="text"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public int GetItemListCount(string downloadType, string text, int shopId,int pageSize,out int orderCount)
        {
            string sql = string.Empty;
            // Builds the same filter as GetItemList as literal SQL, so the two must be changed
            // together or the page count will not match the pages.
            sql += "select Count(id) from bill_itemShortName where ";
            sql = sql + "onlinekey='" + SqlEscape(downloadType) + "' ";
            if (shopId != 0)
            {
                sql = sql + " and shopId=" + shopId.ToString();
            }
            if (!string.IsNullOrEmpty(text))
            {               
                sql = sql + " and (itemname like '%" + SqlEscape(text) + "%' or itemshortname like '%" + SqlEscape(text) + "%' or code like '%" + SqlEscape(text) + "%')";
            }
            
            // The total number of matching rows goes out through orderCount, and the return value
            // is the page count.
            orderCount = Session.ExecuteScalarToInt(sql);
            int count = 0;
            if (orderCount > 0)
            {
                // Ceiling division, e.g. 23 rows at 10 per page gives 2 remainder 3, so 3 pages. A
                // pageSize of 0 throws DivideByZeroException whenever any rows match, and zero
                // rows give 0 pages.
                count = orderCount / pageSize;
                if (orderCount % pageSize > 0)
                {
                    count++;
                }
            }
              return count;
        }
        /// <summary>
        /// 根据搜索条件获取满足要求的记录总数
        /// </summary>
        /// <param name="text"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public int GetSkuListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount)
        {
            string sql = string.Empty;
            // Same counting as GetItemListCount, over Bill_skuShortName with the filter that
            // GetSkuList uses.
            sql += "select Count(id) from Bill_skuShortName where ";
            sql = sql + "onlinekey='" + SqlEscape(downloadType) + "' ";
            if (shopId != 0)
            {
                sql = sql + " and shopId=" + shopId.ToString();
            }
            if (!string.IsNullOrEmpty(text))
            {
                sql = sql + " and (itemname like '%" + SqlEscape(text) + "%' or itemshortname like '%" + SqlEscape(text) + "%' or code like '%" + SqlEscape(text) + "%')";
            }

            orderCount = Session.ExecuteScalarToInt(sql);
            int count = 0;
            if (orderCount > 0)
            {
                // The same ceiling division as GetItemListCount, so pageSize must be positive when
                // any rows match.
                count = orderCount / pageSize;
                if (orderCount % pageSize > 0)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// 更新简称表数据
        /// </summary>
        /// <param name="itemShort"></param>
        public void UpdateItemShort(Bill_itemShortName itemShort)
        {
            // Updates the item short-name row found by the entity's key.
            base.Session.UpdateByKey<Bill_itemShortName>(itemShort);
        }
        /// <summary>
        /// 更新简称表数据
        /// </summary>
        /// <param name="itemShort"></param>
        public void UpdateSkuShort(Bill_skuShortName itemShort)
        {
            // Matches on code and skuid rather than the key, so every row sharing that pair gets
            // the entity's values.
            base.Session.UpdateByWhere<Bill_skuShortName>(itemShort, "code={0} and skuid={1}", itemShort.Code, itemShort.SkuId);
        }

        /// <summary>
        /// 查询简称表数据
        /// </summary>
        /// <param name="code"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public Bill_itemShortName GetItemShortByCode(string code, string type)
        {
            // Returns the first row for this code under one onlinekey value, or whatever the
            // session gives when none match.
            return base.Session.GetFristEntityByWhere<Bill_itemShortName>("code={0} and onlinekey={1}", code, type);
        }

        public Bill_itemShortName GetOrderItemShortByCode(string code)
        {
            // Rows whose onlinekey is 'ezg_name' or 'ezg_sku' are excluded. The separate "is null"
            // branch is needed because <> is never true against NULL in SQL.
            return base.Session.GetFristEntityByWhere<Bill_itemShortName>("(code={0} and onlinekey <> 'ezg_name' and onlinekey <> 'ezg_sku') or (code={0} and onlinekey is null)", code);
        }

        public Bill_skuShortName GetOrderSkuShortByCode(string code,string skuId)
        {
            // Returns the stored location source for one product/SKU pair; UpdateOrderLocation
            // uses it for the lines that are not being changed.
            return base.Session.GetFristEntityByWhere<Bill_skuShortName>("code={0} and skuid={1}", code,skuId);
        }
    }
}
