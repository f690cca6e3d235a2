/*
 * Manages product short titles. It lists order-product rows from orders not marked deleted,
 * optionally narrowed to one shop and a search text. When a short title is edited, it copies the
 * new title onto every order-product row with the same outer code and into the Bill_itemShortName
 * table, inserting a row there when no existing one is updated. All reads and writes go through
 * the inherited Session, and the class holds no state of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.Tool;
using Renrafen.CommonUtil;
using jalrero.SoldaFen.DbEntity;
using jalrero.SoldaFen.IDao;
namespace jalrero.SoldaFen.Dao
{
    public class ManageShortTitleDao : CommonBaseDao, IManageShortTitleDao
    {
        /// <summary>
        /// 获取商品信息
        /// </summary>
        /// <param name="id"></param>
        /// <param name="code"></param>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code)
        {
            List<Bill_orderProduct> billOrderProducts = new List<Bill_orderProduct>();
            string sqlWhere = "";
            // The subquery selects ids of orders not marked deleted. An id of 0 or less leaves the
            // query unfiltered by shop.
            string packageSql = "select id from bill_order where  isDelete=0";
            if(id>0)
            {
                packageSql += string.Format(" and  shopId={0}", id);
             }
            IList<Bill_orderProduct> orginBillOrderProduct;
            if(string.IsNullOrEmpty(code))
            {
                sqlWhere = "bill_order_id in (" + packageSql + " )";
                orginBillOrderProduct = Session.GetEntityListByWhere<Bill_orderProduct>(sqlWhere);
            }else
            {
                // One search text is matched as a substring against product name, short title and
                // outer code, for example "abc" becomes "%abc%". It is passed three times because
                // each placeholder takes its own argument.
                sqlWhere = "bill_order_id in (" + packageSql + " ) and (productName like {0} or shortTitle like {1} or outerCode like {2}) ";
                string likeCode = "%" + code + "%";
                orginBillOrderProduct = Session.GetEntityListByWhere<Bill_orderProduct>(sqlWhere, likeCode, likeCode, likeCode);
            }
            if (orginBillOrderProduct == null)
            {
                return null;
            }
            // Keeps the first row seen for each product name and drops later ones, so rows named
            // A, B, A give A, B. Rows are compared by name only, so rows with different outer
            // codes but the same name are merged too.
            foreach (Bill_orderProduct billOrderProduct in orginBillOrderProduct)
            {
                if (billOrderProducts.FindIndex(p => p.Productname == billOrderProduct.Productname) < 0)
                {
                    billOrderProducts.Add(billOrderProduct);
                }
            }
            return billOrderProducts;
        }

        public void DeleteOrder(int id)
        {
            Session.DeleteByKey<Bill_orderProduct>(id);
        }

        public  void Update(Bill_orderProduct product)
        {
            // Without a short title nothing is written to either table.
            if (string.IsNullOrEmpty(product.Shorttitle))
            {
                return;
            }
            if (!string.IsNullOrEmpty(product.Outercode))
            {
                // Both tables are matched on the outer code. An empty outer code skips straight to
                // inserting a new short-name row.
                IList<Bill_itemShortName> billItemShortName = Session.GetEntityListByWhere<Bill_itemShortName>("code={0}", product.Outercode);
                IList<Bill_orderProduct> billOrderProduct = Session.GetEntityListByWhere<Bill_orderProduct>("outercode={0}", product.Outercode);
                if (billOrderProduct.Count > 0)
                {
                    foreach (Bill_orderProduct orderProduct in billOrderProduct)
                    {
                        orderProduct.Shorttitle = product.Shorttitle;
                        Session.UpdateByKey<Bill_orderProduct>(orderProduct);
                    }
                }
                if (billItemShortName != null&&billItemShortName.Count>0)
                {
                    foreach (Bill_itemShortName itemshortname in billItemShortName)
                    {
                        itemshortname.Itemshortname = product.Shorttitle;
                        itemshortname.Modifytime = DateTime.Now;
                        try
                        {
                            Session.UpdateByKey<Bill_itemShortName>(itemshortname);
                        }
                        catch (Exception e)
                        {
                            Log.WriteLog(e.ToString());
                        }
                        // The return sits inside the loop, so only the first matching short-name
                        // row is updated and the insert below is skipped. A failed update is
                        // logged and the method still returns.
                        return;
                    }
                }
            }
            // Reached when the outer code is empty or no short-name row matched it. An insert
            // failure is logged, not rethrown.
            try
            {
                Bill_itemShortName itemShortName = new Bill_itemShortName();
                itemShortName.Modifytime = DateTime.Now;
                itemShortName.Code = product.Outercode;
                itemShortName.Itemname = product.Productname;
                itemShortName.Itemshortname = product.Shorttitle;
                itemShortName.Onlinekey = product.Productonlinekey;
                itemShortName.SkuId = product.Skuonlinekey;
                Session.Insert<Bill_itemShortName>(itemShortName);
            }
            catch (Exception e)
            {
                Log.WriteLog(e.ToString());
            }
        }

        public IList<Bill_order> GetOrder()
        {
            return Session.GetAllEntity<Bill_order>();
        }
    }
}
