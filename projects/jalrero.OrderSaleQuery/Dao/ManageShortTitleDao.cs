/*
 * Manages product short titles: it lists distinct products from non-deleted orders, optionally by
 * shop and search text, and carries a changed short title to all matching order products and to
 * the stored short name record. Products are matched by outer code when they have one and by
 * product name otherwise, both when listing and when updating. Text values are put into SQL
 * filters after EscapeSqlValue doubles their single quotes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderSaleQuery.IDao;
using jalrero.OrderSaleQuery.DbEntity;
using Open.Paipai.Util;
using Log = Open.Paipai.Util.Log;
using System.Data.SqlClient;
using Renrafen.CommonUtil;
using jalrero.OrderSaleQuery.Common;
using jalrero.OrderSaleQuery.Domain;
using System.Collections;
using System.Timers;
using Jalrero.OrderCommon.Common.DbEntity;

namespace jalrero.OrderSaleQuery.Dao
{
    /// <summary>
    /// 简称管理数据访问接口实现
    /// </summary>
    public class ManageShortTitleDao : CommonBaseDao, IManageShortTitleDao
    {
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code)
        {
             List<Bill_orderProduct> listBill_orderProduct=new List<Bill_orderProduct>();
            string where = "";
            // Products are filtered through a subquery over non-deleted orders; an id greater than
            // zero adds a shopId condition, so 0 or less means all shops.
            string oderId="select id from bill_order where  isDelete=0";
            if(id >0)
            {
                oderId+=string.Format(" and  shopId={0}",id);
            }
            // Without search text only the order subquery filters; otherwise the text must appear
            // as a substring of product name, short title or outer code.
            if(string.IsNullOrEmpty(code))
            {
               where="bill_order_id in (" +oderId+ " )";
            }
            else
            {
                 where = string.Format( "bill_order_id in (" +oderId+ " ) and (productName like '%{0}%' or shortTitle like '%{0}%' or outerCode like '%{0}%') ", EscapeSqlValue(code));

            }
            IList<Bill_orderProduct> listBill_orderProduct1 = Session.GetEntityListByWhere<Bill_orderProduct>(where);
            // A null result from the session is passed on as null.
            if (listBill_orderProduct1 == null)
            {
                return null;
            }
            else
            {
                IList<Bill_orderProduct> listBill_orderProduct2 = new List<Bill_orderProduct>();
                IList<Bill_orderProduct> listBill_orderProduct3 = new List<Bill_orderProduct>();
                // Products are split by whether they have an outer code, so each group can be
                // deduplicated by its own key.
                foreach (Bill_orderProduct item in listBill_orderProduct1)
                {
                    if (string.IsNullOrEmpty(item.Outercode))
                    {
                        listBill_orderProduct3.Add(item);
                    }
                    else
                    {
                        listBill_orderProduct2.Add(item);
                    }
                }

                // Products without an outer code go in first, one per product name; at this point
                // the result holds only such products, so the name check compares within this
                // group.
                foreach (Bill_orderProduct billOrderProduct in listBill_orderProduct3)
                {
                    if (listBill_orderProduct.FindIndex(p => p.Productname == billOrderProduct.Productname) < 0)
                    {
                        listBill_orderProduct.Add(billOrderProduct);

                    }
                }
                // Products with an outer code are then added one per outer code. Example: rows
                // (Pen, no code), (Pen, no code), (Ink, X1), (Ink refill, X1) give [first Pen,
                // Ink].
                foreach (Bill_orderProduct billOrderProduct in listBill_orderProduct2)
                {
                    if (listBill_orderProduct.FindIndex(p => p.Outercode == billOrderProduct.Outercode) < 0)
                    {
                        listBill_orderProduct.Add(billOrderProduct);
                    }
                }
                return listBill_orderProduct;
            }
        }

        /// <summary>
        /// 删除订单
        /// </summary>
        /// <param name="id">订单Id</param>
        public void DeleteOrder(int id)
        {
            // Deletes a Bill_orderProduct row by its key, not a Bill_order.
            Session.DeleteByKey<Bill_orderProduct>(id);
        }

        /// <summary>
        /// 修改订单
        /// </summary>
        /// <param name="product">订单实体</param>
        public void Update(Bill_orderProduct product, bool isDel)
        {
            // An empty short title is ignored unless isDel is true, which lets a deletion clear
            // the title.
            if (string.IsNullOrEmpty(product.Shorttitle) && !isDel)
            {
                return;
            }

            IList<Bill_itemShortName> listBill_itemShortName = new List<Bill_itemShortName>();
            IList<Bill_orderProduct> listBill_orderProduct = new List<Bill_orderProduct>();
            // The outer code is the match key when present, otherwise the product name, for both
            // order products and short name records.
            if (string.IsNullOrEmpty(product.Outercode))
            {
                listBill_itemShortName = Session.GetEntityListByWhere<Bill_itemShortName>("itemName='" + EscapeSqlValue(product.Productname) + "'");
                listBill_orderProduct = Session.GetEntityListByWhere<Bill_orderProduct>("ProductName='" + EscapeSqlValue(product.Productname) + "'");

            }
            else
            {
                listBill_itemShortName = Session.GetEntityListByWhere<Bill_itemShortName>("Code='" + EscapeSqlValue(product.Outercode) + "'");
                listBill_orderProduct = Session.GetEntityListByWhere<Bill_orderProduct>("outerCode='" + EscapeSqlValue(product.Outercode) + "'");

            }
            if (listBill_orderProduct.Count > 0)//修改订单简称
            {
                // Every matching order product, not only the one passed in, gets the new short
                // title.
                foreach (Bill_orderProduct item in listBill_orderProduct)
                {
                    item.Shorttitle = product.Shorttitle;
                    Session.UpdateByKey<Bill_orderProduct>(item);
                }
            }
            if (listBill_itemShortName != null && listBill_itemShortName.Count > 0)//修改简称
            {
                foreach (Bill_itemShortName item in listBill_itemShortName)
                {
                    item.Itemshortname = product.Shorttitle;
                    item.Modifytime = DateTime.Now;
                    try
                    {
                        Session.UpdateByKey<Bill_itemShortName>(item);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex.ToString());
                    }
                    // Returning inside the loop means only the first matching short name record is
                    // updated.
                    return;
                }
            }
            else
            {
                try
                {
                    // When no short name record matches, a new one is built from the product's
                    // outer code, name, short title and online key; an insert failure is logged,
                    // not thrown.
                    Bill_itemShortName billItemShotName = new Bill_itemShortName();
                    billItemShotName.Modifytime = DateTime.Now;
                    billItemShotName.Code = product.Outercode;
                    billItemShotName.Itemname = product.Productname;
                    billItemShotName.Itemshortname = product.Shorttitle;
                    billItemShotName.Onlinekey = product.Productonlinekey;
                    Session.Insert<Bill_itemShortName>(billItemShotName);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.ToString());
                }
            }

        }

        public void Update(Bill_orderProduct product)
        {
            // Calls the main overload with isDel false, so an empty short title makes this a
            // no-op.
            Update(product, false);

        }
        public IList<Bill_order> GetOrder()
        {
            return Session.GetAllEntity<Bill_order>();
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubles each single quote so the value fits inside a quoted SQL literal, for example
            // O'Neil becomes O''Neil; null stays null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
