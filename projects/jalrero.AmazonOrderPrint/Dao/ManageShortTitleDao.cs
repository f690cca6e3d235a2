/*
 * Manages short titles for order products. GetBillOrderProducts filters the product lines of
 * non-deleted orders, optionally by shop and by search text, and keeps one line per product online
 * key. Update copies a product's short title to every product line with the same online key, then
 * either updates the existing short-name record or inserts a new one. The one-argument Update
 * ignores empty titles. DeleteOrder removes one product line by key, and GetOrder returns all
 * orders.
 */
using System;
using System.Collections.Generic;
using jalrero.AmazonOrderPrint.DbEntity;
using jalrero.AmazonOrderPrint.IDao;

using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.AmazonOrderPrint.Dao
{
    /// <summary>
    /// 物品短标题管理
    /// </summary>
    public class ManageShortTitleDao : CommonBaseDao, IManageShortTitleDao
    {
        #region IManageShortTitleDao 成员

        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code)
        {

            List<Bill_orderProduct> resList = new List<Bill_orderProduct>();
            string whereStr = "";
            // This subquery selects the ids of non-deleted orders. An id of 0 or less means all
            // shops; otherwise only that shop is used, so id 4 adds ' and  shopId=4'.
            string id2 = "select id from bill_order where  isDelete=0";
            if (id > 0)
            {
                id2 += string.Format(" and  shopId={0}", id);
            }


            if (string.IsNullOrEmpty(code))
            {
                whereStr = "bill_order_id in (" + id2 + " )";
            }
            else
            {
                // Single quotes in code are doubled so the text stays inside the like literals.
                // The same text is matched against product name, short title and outer code.
                whereStr = string.Format("bill_order_id in (" + id2 + " ) and (productName like '%{0}%' or shortTitle like '%{0}%' or outerCode like '%{0}%') ", code.Replace("'", "''"));
            }
            IList<Bill_orderProduct> OrderProducts = Session.GetEntityListByWhere<Bill_orderProduct>(whereStr, null);
            // A null query result returns null, while an empty result gives an empty list.
            if (OrderProducts == null)
            {
                return null;
            }
            foreach (Bill_orderProduct billOrderProduct in OrderProducts)
            {
                // Keeps the first line seen for each Productonlinekey, so rows sharing a key
                // collapse to one. Lines with a null key also collapse to one.
                if (resList.FindIndex(p => p.Productonlinekey == billOrderProduct.Productonlinekey) < 0)
                {
                    resList.Add(billOrderProduct);
                }
            }

            return resList;
        }

        public void DeleteOrder(int id)
        {
            Session.DeleteByKey<Bill_orderProduct>(id);
        }

        public void Update(Bill_orderProduct product, bool isDel)
        {

            // An empty short title is ignored unless isDel is true, which lets an explicit clear
            // write the empty title.
            if (string.IsNullOrEmpty(product.Shorttitle) && !isDel)
            {
                return;
            }
            if (!string.IsNullOrEmpty(product.Productonlinekey))
            {
                // Quotes are doubled because the key is concatenated into both where clauses
                // below.
                string onlineKey = product.Productonlinekey.Replace("'", "''");
                IList<Bill_itemShortName> ItemShortnameList = Session.GetEntityListByWhere<Bill_itemShortName>("onlineKey='" + onlineKey + "'", new object[0]);
                IList<Bill_orderProduct> billOrderProducts = Session.GetEntityListByWhere<Bill_orderProduct>("productOnlineKey='" + onlineKey + "'", new object[0]);
                // Every product line with this online key gets the new short title, not only the
                // line that was passed in.
                if (billOrderProducts.Count > 0)
                {
                    foreach (Bill_orderProduct item in billOrderProducts)
                    {
                        item.Shorttitle = product.Shorttitle;
                        Session.UpdateByKey<Bill_orderProduct>(item);
                    }
                }

                if (ItemShortnameList != null && ItemShortnameList.Count > 0)
                {
                    // Only the first short-name record is updated. The method then returns whether
                    // that update succeeds or throws, so no new record is inserted when one
                    // already exists.
                    foreach (Bill_itemShortName temp in ItemShortnameList)
                    {
                        temp.Itemshortname = product.Shorttitle;
                        temp.Modifytime = DateTime.Now;
                        try
                        {
                            Session.UpdateByKey<Bill_itemShortName>(temp);
                            return;
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex.ToString());
                            return;
                        }
                    }
                }
            }


            // This point is reached when the product has no online key, or when no short-name
            // record exists for it. A new record is built from the product's outer code, name and
            // short title, and an insert failure is logged rather than thrown.
            try
            {
                Bill_itemShortName item = new Bill_itemShortName();
                item.Modifytime = DateTime.Now;
                item.Code = product.Outercode;
                item.Itemname = product.Productname;
                item.Itemshortname = product.Shorttitle;
                item.Onlinekey = product.Productonlinekey;
                Session.Insert<Bill_itemShortName>(item);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex.ToString());
            }


        }

        public void Update(Bill_orderProduct product)
        {
            // Delegates with isDel set to false, so an empty short title does nothing.
            Update(product, false);
        }

        public IList<Bill_order> GetOrder()
        {
            // Loads every order without filtering.
            IList<Bill_order> billOrders = Session.GetAllEntity<Bill_order>();
            return billOrders;
        }


        #endregion
    }
}
