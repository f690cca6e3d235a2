/*
 * Reads and maintains product short titles and weights for printed orders. Order products are
 * looked up through their non-deleted orders and reduced to one row per product name or outer
 * code. Saving a short title or weight writes it to every matching order product. It then
 * recomputes the total weight of each order containing that product, in pages of 5000 when there
 * are many, and records the title in the item short-name table. The remaining methods page, count
 * and look up short-name records, with EscapeSql doubling quotes for text placed inline in SQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using jalrero.DDDDOrderPrint.IDao;
using jalrero.DDDDOrderPrint.DbEntity;

namespace jalrero.DDDDOrderPrint.Dao
{
    public class ManageShortTitleDao : CommonBaseDao, IManageShortTitleDao, IDaoBase
    {
        /// <summary>
        /// 获取订单中的产品
        /// </summary>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id,string code)
        {
            // Collects one representative per product. Entries without an outer code are keyed by
            // product name, and the others by outer code.
            List<Bill_orderProduct> billOrderProductList = new List<Bill_orderProduct>();
            string where = "";
            // Subquery of non-deleted order ids, narrowed to a single shop only when id is
            // positive; zero or negative means all shops.
            string orderWhere = "select id from bill_order where  isDelete=0";
            if (id > 0)
            {
                orderWhere += string.Format(" and  shopId={0}", id);
            }

            // Without a search code, rows are grouped by product name and outer code, which
            // already yields one row per pair. With a code, every matching row comes back and is
            // deduplicated below.
            if (string.IsNullOrEmpty(code))
            {
                where = "bill_order_id in (" + orderWhere + " ) group by productName,outerCode having count(*) >0";
            }
            else
            {
                where = string.Format("bill_order_id in ("+orderWhere+" ) and (productName like '%{0}%' or shortTitle like '%{0}%' or outerCode like '%{0}%') ", EscapeSql(code));
            }
            // Results are sorted by product name, then outer code, so the first row of each name
            // or code is the one kept during deduplication.
            IList<Bill_orderProduct> billOrderProducts = this.Session.GetEntityListByWhere<Bill_orderProduct>(where,null,"productName","outerCode");

            if (billOrderProducts == null)
            {
                return null;
            }

            // An empty or null outer code means the product is identified by its name alone.
            IList<Bill_orderProduct> billOrderProductNoSku = new List<Bill_orderProduct>();//不含有SKU的产品
            IList<Bill_orderProduct> billOrderProductWithSku = new List<Bill_orderProduct>();//含有SKU的产品
            foreach (Bill_orderProduct billOrderProduct in billOrderProducts)
            {
                if (string.IsNullOrEmpty(billOrderProduct.Outercode))
                {
                    billOrderProductNoSku.Add(billOrderProduct);
                }
                else
                {
                    billOrderProductWithSku.Add(billOrderProduct);
                }
            }

            // Products without an outer code go in first and are deduplicated by name.
            foreach (Bill_orderProduct billOrderProduct in billOrderProductNoSku)
            {
                if (billOrderProductList.FindIndex(p => p.Productname == billOrderProduct.Productname) < 0)
                {
                    billOrderProductList.Add(billOrderProduct);
                }
            }

            // Products with an outer code are deduplicated by that code only, so two such rows
            // sharing a name but not a code are both kept.
            foreach (Bill_orderProduct billOrderProduct in billOrderProductWithSku)
            {
                if (billOrderProductList.FindIndex(p => p.Outercode == billOrderProduct.Outercode) < 0)
                {
                    billOrderProductList.Add(billOrderProduct);
                }
            }

            // Each kept entry is fetched again by exact name and code, and the fetched rows are
            // what the caller receives. A representative whose fetch returns nothing is dropped.
            IList<Bill_orderProduct> billOrderProductExtList = new List<Bill_orderProduct>();
            foreach(Bill_orderProduct billOrderProduct in billOrderProductList)
            {
                // Quotes are doubled on the entity itself, because the name and code are
                // concatenated straight into the where clause of the fetch below.
                if (billOrderProduct.Productname.Contains("'"))
                {
                    billOrderProduct.Productname = billOrderProduct.Productname.Replace("'", "''");
                }

                if (!string.IsNullOrEmpty(billOrderProduct.Outercode) && billOrderProduct.Outercode.Contains("'"))
                {
                    billOrderProduct.Outercode = billOrderProduct.Outercode.Replace("'", "''");
                }
                // When Outercode is null, the concatenation yields outerCode=''.
                Bill_orderProduct tmpBillOrderProduct = this.Session.GetFristEntityByWhere<Bill_orderProduct>("productName='"+billOrderProduct.Productname+"' and outerCode='"+billOrderProduct.Outercode+"'");
                if (tmpBillOrderProduct != null)
                {
                    billOrderProductExtList.Add(tmpBillOrderProduct);
                }
                
            }

            return billOrderProductExtList;

        }
        
        
        /// <summary>
        /// 删除订单中的产品
        /// </summary>
        /// <param name="id">id</param>
        public void DeleteOrder(int id)
        {
            this.Session.DeleteByKey<Bill_orderProduct>(id);
        }



        /// <summary>
        /// 更新订单中的商品
        /// </summary>
        /// <param name="product"></param>
        public void Update(Bill_orderProduct product,bool isDel)
        {
            // Nothing is written when both the short title and the weight are empty, unless isDel
            // asks for the values to be cleared.
            if (string.IsNullOrEmpty(product.Shorttitle)  && string.IsNullOrEmpty(product.Weight) && !isDel)
            {
                return;
            }

            IList<Bill_itemShortName> itemShortList = new List<Bill_itemShortName>();
            string where = "";
            bool isProductName = false;
            // The key column follows the same rule as GetBillOrderProducts: product name when
            // there is no outer code, otherwise outer code.
            if (string.IsNullOrEmpty(product.Outercode))
            {
                isProductName = true;
                itemShortList = this.Session.GetEntityListByWhere<Bill_itemShortName>("itemName='" + EscapeSql(product.Productname) + "'");
                where = "update bill_orderproduct set Shorttitle='" + EscapeSql(product.Shorttitle) + "',weight='" + EscapeSql(product.Weight) + "' where Productname='" + EscapeSql(product.Productname) + "'";
            }
            else
            {
                itemShortList = this.Session.GetEntityListByWhere<Bill_itemShortName>("Code='" + EscapeSql(product.Outercode) + "'");
                where = "update bill_orderproduct set Shorttitle='" + EscapeSql(product.Shorttitle) + "',weight='" + EscapeSql(product.Weight) + "' where Outercode='" + EscapeSql(product.Outercode) + "'";
            }

            if (!string.IsNullOrEmpty(where))
            {
                this.Session.ExecuteNonQuery(where);
            }

           // Reuses where as the filter on bill_order for the same key column, so the count and
           // the paged reads select the same orders.
           int billOrderCount = 0;
           if (isProductName)
           {
               where = "productName='" + EscapeSql(product.Productname) + "'";
               billOrderCount = this.Session.ExecuteScalarToInt("select count(id) from bill_order where productName='" + EscapeSql(product.Productname) + "'");
           }
           else
           {
               where = "outerCode='" + EscapeSql(product.Outercode) + "'";
               billOrderCount = this.Session.ExecuteScalarToInt("select count(id) from bill_order where outerCode='" + EscapeSql(product.Outercode) + "'");
           }

           if (billOrderCount > 0)
           {
               // Order weights are recomputed in pages of 5000. For example, 12001 orders gives
               // 12001 / 5000 = 2 with a remainder of 1, so 3 pages.
               if (billOrderCount > 5000)
               {
                   int pageCount = 0;
                   pageCount = (billOrderCount / 5000);
                   if (billOrderCount % 5000 > 0)
                   {
                       pageCount = pageCount + 1;
                   }
                   
                   for (int i = 1; i <= pageCount; i++)
                   {
                       Session session = this.Session;
                       try
                       {
                           // Paging is ordered by orderCode, then id, so successive pages do not
                           // overlap while the set is unchanged.
                           IList<Bill_order> billOrderList = session.GetEntityListByWhere<Bill_order>(where, null, new string[] { "orderCode", "id" }, i, 5000, true);
                           if (billOrderList.Count > 0)
                           {
                               // Each page runs in its own transaction. A failure rolls back only
                               // that page and is logged, and the loop goes on to the next page,
                               // so earlier pages stay committed.
                               session.BeginTransaction();

                               foreach (Bill_order billOrder in billOrderList)
                               {
                                   decimal orderWeight = 0;
                                   // The order weight is rebuilt from all of its products, not
                                   // only the one just edited. Each product adds its weight
                                   // converted to decimal times its quantity: weight "0.5" × 2
                                   // plus "1.2" × 1 gives 2.2.
                                   IList<Bill_orderProduct> billOrderProductList = this.Session.GetEntityListByWhere<Bill_orderProduct>("ordercode='"+EscapeSql(billOrder.Ordercode)+"'",new object[0],new string[] { "weight", "nums" },true);
                                   if (billOrderProductList.Count > 0)
                                   {
                                       foreach (Bill_orderProduct billOrderProduct in billOrderProductList)
                                       {
                                           orderWeight = orderWeight + (Renrafen.CommonUtil.DataConvert.ToDecimal(billOrderProduct.Weight) * billOrderProduct.Nums);
                                       }
                                   }

                                   billOrder.Weight = orderWeight;

                                   // The decimal is formatted into the SQL text, so its string
                                   // form becomes the stored value.
                                   session.ExecuteNonQuery("update bill_order set weight="+billOrder.Weight+" where id= "+billOrder.Id);
                               }

                               session.Commit();
                           }
                       }
                       catch (Exception ex)
                       {
                           session.Rollback();
                           Renrafen.CommonUtil.Log.WriteLog(ex);
                       }
                   }
               }
               else
               {
                   // Same per-order recomputation as the paged branch, done in a single read and a
                   // single transaction when there are 5000 orders or fewer.
                   Session session = this.Session;
                   try
                   {
                       IList<Bill_order> billOrderList = session.GetEntityListByWhere<Bill_order>(where, null, new string[] { "orderCode", "id" }, true);
                       if (billOrderList.Count > 0)
                       {
                           session.BeginTransaction();

                           foreach (Bill_order billOrder in billOrderList)
                           {
                               decimal orderWeight = 0;
                               IList<Bill_orderProduct> billOrderProductList = this.Session.GetEntityListByWhere<Bill_orderProduct>("ordercode='" + EscapeSql(billOrder.Ordercode) + "'",new object[0],new string[] { "weight", "nums" },true);
                               if (billOrderProductList.Count > 0)
                               {
                                   foreach (Bill_orderProduct billOrderProduct in billOrderProductList)
                                   {
                                       orderWeight = orderWeight + (Renrafen.CommonUtil.DataConvert.ToDecimal(billOrderProduct.Weight) * billOrderProduct.Nums);
                                   }
                               }

                               billOrder.Weight = orderWeight;

                               session.ExecuteNonQuery("update bill_order set weight=" + billOrder.Weight + " where id= " + billOrder.Id);
                           }

                           session.Commit();
                       }
                   }
                   catch (Exception ex)
                   {
                       session.Rollback();
                       Renrafen.CommonUtil.Log.WriteLog(ex);
                   }
               }
           }


           // Only the first existing short-name record is updated before the method returns. An
           // empty list skips the loop and falls through to creating a new record.
           if (itemShortList != null)
           {
               foreach (Bill_itemShortName itemShort in itemShortList)
               {
                   itemShort.Itemshortname = product.Shorttitle;
                   itemShort.Weight = product.Weight;
                   itemShort.Modifytime = DateTime.Now;

                   try
                   {
                       this.Session.UpdateByKey<Bill_itemShortName>(itemShort);
                   }
                   catch (Exception ex)
                   {
                       // A failed update is logged, and the method still returns without
                       // inserting.
                       Renrafen.CommonUtil.Log.WriteLog(ex.ToString());
                   }
                   return;
               }
           }

           // Reached only when no short-name record matched the key. The new record copies the
           // key, title, weight and online key from the product, and an insert failure is only
           // logged.
           Bill_itemShortName newItemShortNam = null;
           try
           {
               newItemShortNam = new Bill_itemShortName();
               newItemShortNam.Modifytime = DateTime.Now;
               newItemShortNam.Code = product.Outercode;
               newItemShortNam.Itemname = product.Productname;
               newItemShortNam.Itemshortname = product.Shorttitle;
               newItemShortNam.Weight = product.Weight;
               newItemShortNam.Onlinekey = product.Productonlinekey;
               this.Session.Insert<Bill_itemShortName>(newItemShortNam);
           }
            catch (Exception ex)
            {
               Renrafen.CommonUtil.Log.WriteLog(ex.ToString());
           }
        }


        /// <summary>
        /// 更新订单中的商品
        /// </summary>
        /// <param name="product"></param>
        public void Update(Bill_orderProduct product)
        {
            // Saves without the clear flag, so a product with neither a short title nor a weight
            // is ignored.
            this.Update(product, false);
        }


        /// <summary>
        /// 获取订单数据
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrder() 
        {
            return this.Session.GetAllEntity<Bill_order>();
        }


        public Bill_order GetOrderById(int id)
        {
            return this.Session.GetEntityByKey<Bill_order>(id);
        }



        /// <summary>
        /// Errors are logged by message only and not rethrown, so callers cannot tell whether the
        /// save happened.
        /// </summary>
        public void InsertOrUpdate(Bill_itemShortName itemShort)
        {
            try
            {
                this.Session.InsertOrUpdateByKey<Bill_itemShortName>(itemShort);
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
            }
        }


        /// <summary>
        /// 根据条码查找商品简称表记录
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public IList<Bill_itemShortName> GetItemShortByCode(string code)
        {
            return this.Session.GetEntityListByWhere<Bill_itemShortName>("code={0}", code);
        }











        #region 下载商品信息

        /// <summary>
        /// 获取简称表数据
        /// </summary>
        /// <returns></returns>
        public IList<Bill_itemShortName> GetItemList(string downloadType, string text, int shopId, int pageNum, int pageSize)
        {
            // {0} is bound to downloadType and {1} to shopId. Both values are always passed, and
            // {1} only appears in the filter when shopId is non-zero.
            string where = "onlinekey={0}";
            if (shopId != 0)
            {
                where += " and shopId={1}";
            }

            // The search text is inlined with doubled quotes and matched as a substring of the
            // item name, short name or code.
            if (!string.IsNullOrEmpty(text))
            {
                where = where + " and (itemname like '%" + EscapeSql(text) + "%' or itemshortname like '%" + EscapeSql(text) + "%' or code like '%" + EscapeSql(text) + "%')";
            }

            return this.Session.GetEntityListByWhere<Bill_itemShortName>(where,new object[] { downloadType, shopId }, pageNum, pageSize, true);
        }

        /// <summary>
        /// Returns the number of pages and outputs the total row count through orderCount. It
        /// applies the same filters as GetItemList, so the page count matches that method's paging.
        /// </summary>
        public int GetItemListCount(string downloadType, string text, int shopId, int pageSize, out int orderCount)
        {
            string sql = string.Empty;
            sql += "select Count(id) from bill_itemShortName where ";           
            sql = sql + "onlinekey='" + EscapeSql(downloadType) + "' ";
            if (shopId != 0)
            {
                sql = sql + " and shopId=" + shopId;
            }

            if (!string.IsNullOrEmpty(text))
            {
                sql = sql + " and (itemname like '%" + EscapeSql(text) + "%' or itemshortname like '%" + EscapeSql(text) + "%' or code like '%" + EscapeSql(text) + "%')";
            }

            orderCount = this.Session.ExecuteScalarToInt(sql);

            int pageNum = 0;
            // Rounds up: 23 rows with pageSize 10 gives 2 full pages plus a remainder, so 3.
            // pageSize must be positive whenever any row matches, or the division throws.
            if (orderCount > 0)
            {
                pageNum = orderCount / pageSize;
                if (orderCount % pageSize > 0)
                {
                    pageNum = pageNum + 1;
                }
            }

            return pageNum;
        }






        /// <summary>
        /// 更新商品简称表
        /// </summary>
        /// <param name="itemShort"></param>
        public void UpdateItemShort(Bill_itemShortName itemShort)
        {
            this.Session.UpdateByKey<Bill_itemShortName>(itemShort);
        }



        /// <summary>
        /// 根据条码查找商品简称表记录
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public Bill_itemShortName GetItemShortByCode(string code, string type)
        {
            return this.Session.GetFristEntityByWhere<Bill_itemShortName>("code={0} and onlinekey={1}", code,type);
        }


        /// <summary>
        /// 根据条码查找商品简称表记录
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public Bill_itemShortName GetOrderItemShortByCode(string code)
        {
            // Returns the first record with this code whose online key is null or is neither of
            // the two listed values.
            return this.Session.GetFristEntityByWhere<Bill_itemShortName>("(code={0} and onlinekey <> 'ezg_name' and onlinekey <> 'ezg_sku') or (code={0} and onlinekey is null)", code);
        }

        #endregion


        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Null passes through unchanged. Any other value has each single quote doubled, so
            // it's becomes it''s, and can sit inside a quoted SQL literal.
            if (value == null)
            {
                return null;
            }

            return value.Replace("'", "''");
        }
    }
}
