/*
 * Supports editing product short titles. GetBillOrderProducts lists distinct products from orders
 * whose isDelete is 0, and it can filter them by shop and by a search text. Update writes a short
 * title onto every order product with the same name and into Bill_itemShortName. Products with an
 * Outercode are told apart by that code, and products without one by Productname. DeleteOrder
 * removes one Bill_orderProduct row by key, and GetOrder returns all Bill_order rows.
 */
using System;
using System.Collections.Generic;
using jalrero.WeldeNo.IDao;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using jalrero.WeldeNo.DbEntity;

namespace jalrero.WeldeNo.Dao
{
    public class ManageShortTitleDao:CommonBaseDao, IManageShortTitleDao
    {
        /// <summary>
        /// 获取订单中的商品
        /// </summary>
        /// <param name="id">店铺id</param>
        /// <param name="code">查询条件</param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id,string code)
        {
            List<Bill_orderProduct> li = new List<Bill_orderProduct>();
            string where = "";
            object[] whereArgs = new object[0];
            // The subquery keeps only orders with isDelete=0. A shop id above 0 narrows it to that
            // shop, while 0 or a negative id covers all shops.
            string wherePart = "select id from bill_order where  isDelete=0";

            if (id > 0)
            {
                wherePart += string.Format(" and  shopId={0}", id);
            }


            if (string.IsNullOrEmpty(code))
            {
                where = "bill_order_id in (" + wherePart + " )";
            }
            else
            {
                where = "bill_order_id in (" + wherePart + " ) and (productName like {0} or shortTitle like {0} or outerCode like {0}) ";
                // The same {0} argument is matched against product name, short title and outer
                // code, with wildcards on both sides. For example, code "ab" becomes "%ab%".
                whereArgs = new object[] { "%" + code + "%" };
            }
            
            IList<Bill_orderProduct> Products = this.Session.GetEntityListByWhere<Bill_orderProduct>(where, whereArgs);
            // A null query result is returned as null, and an empty result gives an empty list.
            if(Products==null)
            {
                return null;
            }
            // Products are split by whether Outercode is empty, so each group can be deduplicated
            // on a different field.
            IList<Bill_orderProduct> productsOuterIsNotNull = new List<Bill_orderProduct>();
            IList<Bill_orderProduct> productsOuterIsNull = new List<Bill_orderProduct>();

            foreach (var p in Products)                                            
            {                                                                      
                if (string.IsNullOrEmpty(p.Outercode))                             
                {                                                                  
                    productsOuterIsNull.Add(p);                                    
                }                                                                  
                else                                                               
                {                                                                  
                    productsOuterIsNotNull.Add(p);                                 
                }                                                                  
            }                                                                      
                                                                                   

            // Products with no outer code keep the first row for each Productname.
            foreach(var billOrderProduct in productsOuterIsNull)
            {
                if(li.FindIndex(p=>p.Productname==billOrderProduct.Productname)<0)
                {
                    li.Add(billOrderProduct);
                }
            }
            
            // Products with an outer code keep the first row for each Outercode. For example, rows
            // (X, no code), (X, no code), (Y, C1) and (Z, C1) give X and Y.
            foreach (var billOrderProduct in productsOuterIsNotNull)                    
            {                                                                           
                if (li.FindIndex(p => p.Outercode== billOrderProduct.Outercode ) < 0)  
                {                                                                       
                    li.Add(billOrderProduct);                                           
                }                                                                       
            }                                                                           

            return li;
        }
        /// <summary>
        /// 删除订单中的商品name
        /// </summary>
        /// <param name="id"></param>
        public void DeleteOrder(int id)
        {
            // Deletes a single Bill_orderProduct row by its key. The Bill_order row itself is left
            // in place.
            this.Session.DeleteByKey<Bill_orderProduct>(id);
        }

        /// <summary>
        /// 修改商品短标题，可同时修改短标题库
        /// </summary>
        /// <param name="product">商品实体</param>
        /// <param name="isDel">为true时存名条目</param>
        public void Update(Bill_orderProduct product, bool isDel)
        {
            // An empty short title is skipped unless isDel is true. In that case the empty title
            // is written to every matching row, which clears it.
            if (string.IsNullOrEmpty(product.Shorttitle)&&!isDel)
            {
                return;
            }
            IList<Bill_itemShortName> list = new List<Bill_itemShortName>();
            IList<Bill_orderProduct> listProduct = new List<Bill_orderProduct>();

            // Both lookups match on product name, so the new title reaches every order product
            // with that name and not only the one passed in.
            list = this.Session.GetEntityListByWhere<Bill_itemShortName>("itemName={0}", product.Productname);
            listProduct = this.Session.GetEntityListByWhere<Bill_orderProduct>("ProductName={0}", product.Productname);
            if (listProduct.Count > 0)
            {
                // These updates are not inside a try, so an exception here stops the method before
                // Bill_itemShortName is touched.
                foreach (Bill_orderProduct p in listProduct)
                {
                    p.Shorttitle = product.Shorttitle;
                    this.Session.UpdateByKey<Bill_orderProduct>(p);
                }
            }
            if (list != null && list.Count > 0)
            {
                foreach (Bill_itemShortName p in list)
                {
                    p.Itemshortname = product.Shorttitle;
                    p.Modifytime = DateTime.Now;
                    
                    try
                    {
                        this.Session.UpdateByKey<Bill_itemShortName>(p);
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex.ToString());
                    }
                    // The break ends the loop after one pass, so only the first matching
                    // short-name row is updated.
                    break;
                }
            }
            else
            {
                // When no short-name entry exists, a new one is built from the product's outer
                // code, name, short title and online key. An insert failure is logged and not
                // rethrown.
                try
                {
                    Bill_itemShortName item = new Bill_itemShortName();
                    item.Modifytime = DateTime.Now;
                    item.Code = product.Outercode;
                    item.Itemname = product.Productname;
                    item.Itemshortname = product.Shorttitle;
                    item.Onlinekey = product.Productonlinekey;
                    this.Session.Insert<Bill_itemShortName>(item);
                }
                catch (Exception ex)
                {
                                       
                    Log.WriteLog(ex.ToString());
                }
            }

           
        }

        /// <summary>
        /// 修改商品短标题
        /// </summary>
        /// <param name="product">商品实体</param>
        public void Update(Bill_orderProduct product)
        {
            // Calls Update with isDel false, so an empty short title is skipped.
            Update(product, false);
            
        }


        /// <summary>
        /// 获取对应订单的店铺id,sellerId
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrder()
        {
            return this.Session.GetAllEntity<Bill_order>();
        }

        
    }
}
