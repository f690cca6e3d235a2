/*
 * Lists the products of non-deleted orders, optionally for one shop and one keyword, with
 * duplicates collapsed, and copies an edited short title to every matching order product and to
 * the short-name table. Products are matched by outer code when one is set, otherwise by product
 * name, both when collapsing duplicates and when looking up rows in Update. EscapeSql doubles
 * single quotes in text placed inside quoted SQL literals.
 */
using System.Collections.Generic;
using System.Linq;
using jalrero.YHDOrderPrint.DbEntity;
using System;
using Renrafen.DataUtil;
using Renrafen.CommonUtil;

namespace jalrero.YHDOrderPrint.Dao
{
    public class ManageShortTitleDao : CommonBaseDao, IDao.IManageShortTitleDao
    {
        /// <summary>
        /// 获取订单商品信息
        /// </summary>
        /// <param name="id">店铺ID</param>
        /// <param name="code">搜索关键字</param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code)
        {
            List<Bill_orderProduct> lstProduct = new List<Bill_orderProduct>();
            string where = "";
            // This subquery picks non-deleted orders; an id above zero limits them to one shop,
            // and zero or below means all shops.
            string idWhere = "select id from bill_order where  isDelete=0";
            if (id > 0)
            {
                idWhere += string.Format(" and  shopId={0}", id);
            }
            if (string.IsNullOrEmpty(code))
            {
                where="bill_order_id in ("+idWhere+" )";
            }
            else
            {
                where = string.Format("bill_order_id in (" + idWhere + " ) and (productName like '%{0}%' or shortTitle like '%{0}%' or outerCode like '%{0}%') ",EscapeSql(code));
            }
            IList<Bill_orderProduct> products = Session.GetEntityListByWhere<Bill_orderProduct>(where);
            // A null query result is returned as null, not as an empty list.
            if (products==null)
	        {
                return null;
	        }
            // Products are split so that those without an outer code are deduplicated by name and
            // those with one by outer code.
            IList<Bill_orderProduct> productsHaveOuter = new List<Bill_orderProduct>();
            IList<Bill_orderProduct> productsNoOuter = new List<Bill_orderProduct>();
            foreach (var item in products)
            {
                if (string.IsNullOrEmpty(item.Outercode))
                {
                    productsNoOuter.Add(item);
                }
                else
                {
                    productsHaveOuter.Add(item);
                }
            }
            foreach (var item in productsNoOuter)
            {
                // Only the first product with each name is kept, so two "Tea" rows without outer
                // codes give one entry.
                if (lstProduct.FindIndex(p=>{return p.Productname==item.Productname;})<0)
                {
                    lstProduct.Add(item);
                }
            }
            foreach (var item in productsHaveOuter)
            {
                // Outer-code rows are compared against every row already kept, but rows kept in
                // the name pass have no outer code, so they never match here. A named row and an
                // outer-code row with the same name are both kept.
                if (lstProduct.FindIndex(p => { return p.Outercode == item.Outercode; }) < 0)
                {
                    lstProduct.Add(item);
                }
            }
            return lstProduct;
        }


       

        public void DeleteOrder(int id)
        {
            Session.DeleteByKey<Bill_orderProduct>(id);
        }

        public void Update(Bill_orderProduct product,bool isDel)
        {
            // An empty short title is ignored unless isDel is true; with isDel the empty title is
            // written, which clears the short title on all matching rows.
            if (string.IsNullOrEmpty(product.Shorttitle)&&!isDel)
            {
                return;
            }
            IList<Bill_itemShortName> lst=new List<Bill_itemShortName>();
            IList<Bill_orderProduct> lstOrder= new List<Bill_orderProduct>();
            // Rows are looked up by outer code when it is set, otherwise by product name, with no
            // shop filter.
            if (string.IsNullOrEmpty(product.Outercode))
            {
                lst = Session.GetEntityListByWhere<Bill_itemShortName>("itemName='" + EscapeSql(product.Productname) + "'");
                lstOrder = Session.GetEntityListByWhere<Bill_orderProduct>("ProductName='" + EscapeSql(product.Productname) + "'");
            }
            else
            {
                lst = Session.GetEntityListByWhere<Bill_itemShortName>("Code='" + EscapeSql(product.Outercode) + "'");
                lstOrder = Session.GetEntityListByWhere<Bill_orderProduct>("outerCode='" + EscapeSql(product.Outercode) + "'");
            }
            if (lstOrder.Count>0)
            {
                // Every matching order product in every order gets the new title.
                foreach (var order in lstOrder)
                {
                    order.Shorttitle = product.Shorttitle;
                    Session.UpdateByKey<Bill_orderProduct>(order);
                }
            }
            if (lst !=null && lst.Count>0)
            {
                // Because of the break, only the first matching short-name row is updated. An
                // update error is logged and not rethrown.
                foreach (var item in lst)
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
                    break;
                }
            }
            else//如果简称表中没有此记录则进行插入
            {
                Bill_itemShortName itemShortName;
                // An insert error is only logged, so the order products may keep the new title
                // without a short-name row.
                try
                {
                    itemShortName = new Bill_itemShortName();
                    itemShortName.Modifytime = DateTime.Now;
                    itemShortName.Code = product.Outercode;
                    itemShortName.Itemname = product.Productname;
                    itemShortName.Itemshortname = product.Shorttitle;
                    itemShortName.Onlinekey = product.Productonlinekey;
                    Session.Insert(itemShortName);
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.ToString());
                }
               
            }
        }

        public void Update(Bill_orderProduct product)
        {
            // Same as Update(product, false), so an empty short title is ignored.
            Update(product, false);
        }


      

        public IList<Bill_order> GetOrder()
        {
            return Session.GetAllEntity<Bill_order>();
        }

        private static string EscapeSql(string value)
        {
            // Doubles each quote, for example O'Neil becomes O''Neil, and leaves null as null.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
