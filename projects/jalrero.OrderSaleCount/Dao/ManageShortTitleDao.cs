/*
 * Manages short titles for order products and keeps Bill_itemShortName records in step with
 * bill_orderProduct rows. GetBillOrderProducts reads the products of non-deleted orders and merges
 * them into one row per distinct product. Products without an outer code are merged by name, the
 * others by outer code. The Update overloads push a short title or a new outer code to every
 * product row sharing that key. They then update the matching short-name records, or insert one
 * when none exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.DbEntity;

namespace jalrero.OrderSaleCount.Dao
{
    public class ManageShortTitleDao : CommonBaseDao, IManageShortTitleDao
    {
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code)
        {
            // productList is the merged result. Uncoded products are added to it first, then coded
            // ones.
            List<Bill_orderProduct> productList = new List<Bill_orderProduct>();
            string whre = "";
            object[] whereParams = null;
     
            // This subquery limits products to the order codes of non-deleted orders.
            string str = "select orderCode from bill_order where  isDelete=0";


            // A shop id above zero narrows the orders to that shop; zero or less keeps every shop.
            if (id > 0)
            {
                str = str + string.Format(" and  shopId={0}", id);
            }

            // With no search code, every product of those orders is read. Otherwise the code must
            // appear anywhere in the product name or the outer code. For example, "A1" becomes the
            // pattern "%A1%" for both placeholders.
            if (string.IsNullOrEmpty(code))
            {
                whre = "orderCode in (" + str+" )";
            }
            else
            {
                whre = whre + "orderCode in (" + str + " ) and (productName like {0} or outerCode like {1}) ";
                whereParams = new object[] { "%" + code + "%", "%" + code + "%" };
            }

            IList<Bill_orderProduct> productList1 = Session.GetEntityListByWhere<Bill_orderProduct>(whre, whereParams);
            // A null query result returns null, not an empty list.
            if (productList1 == null)
            {
                return null;
            }
            IList<Bill_orderProduct> listGoods = new List<Bill_orderProduct>();
            IList<Bill_orderProduct> listPartsGoods = new List<Bill_orderProduct>();
            // Products are split by whether they carry an outer code, because the two groups are
            // merged by different keys.
            foreach (Bill_orderProduct product in productList1)
            {
                if (string.IsNullOrEmpty(product.Outercode))
                {
                    listPartsGoods.Add(product);
                }
                else
                {
                    listGoods.Add(product);
                }
            }
            // Uncoded products are de-duplicated by product name. The first row for each name is
            // kept and later rows with the same name are dropped.
            foreach (Bill_orderProduct billOrderProduct in listPartsGoods)
            {
                if (productList.FindIndex(p => p.Productname == billOrderProduct.Productname) < 0)
                {
                    productList.Add(billOrderProduct);
                }

            }
 
            // Coded products are grouped by outer code, keeping the first row for each code. The
            // names of later rows are appended to it, comma separated, unless the name is already
            // contained. Rows (C1, "Cup") and (C1, "Mug") end as one row C1 named "Cup,Mug". The
            // name change is made on the loaded entity only and is not saved here.
            foreach (Bill_orderProduct billOrderProduct in listGoods)
            {
                if (productList.FindIndex(p => p.Outercode == billOrderProduct.Outercode) < 0)
                {
                    productList.Add(billOrderProduct);
                }
                else
                {
                    if (!productList.Find(p => p.Outercode == billOrderProduct.Outercode).Productname.Contains(billOrderProduct.Productname))
                    {
                        Bill_orderProduct name = productList.Find(p => p.Outercode == billOrderProduct.Outercode);
                        name.Productname = name.Productname + "," + billOrderProduct.Productname;
                    }
                }
            }
            return productList;
        }

        /// <summary>
        /// Deletes the bill_orderProduct row with this key.
        /// </summary>
        public void DeleteOrder(int id)
        {
            Session.DeleteByKey<Bill_orderProduct>(id);

        }

        public void Update(Bill_orderProduct product,bool isDel)
        {
            // An empty short title is ignored unless isDel is set. With isDel, the empty title is
            // written out, which clears it.
            if (string.IsNullOrEmpty(product.Shorttitle) && !isDel)
            {
                return;
            }

            IList<Bill_itemShortName> shortList = new List<Bill_itemShortName>();
            IList<Bill_orderProduct> productList = new List<Bill_orderProduct>();
            // The lookup key follows the same rule as GetBillOrderProducts: product name when
            // there is no outer code, outer code otherwise. This way every row merged into one
            // displayed product gets the same title.
            if (string.IsNullOrEmpty(product.Outercode))
            {
                shortList = Session.GetEntityListByWhere<Bill_itemShortName>("itemName={0}", product.Productname);
                productList = Session.GetEntityListByWhere<Bill_orderProduct>("ProductName={0}", product.Productname);
            }
            else
            {
                shortList = Session.GetEntityListByWhere<Bill_itemShortName>("Code={0}", product.Outercode);
                productList = Session.GetEntityListByWhere<Bill_orderProduct>("outerCode={0}", product.Outercode);
            }
            // Every product row sharing the key gets the new short title. These saves are outside
            // any try/catch, so a failure here propagates to the caller.
            if (productList.Count > 0)
            {
                foreach(Bill_orderProduct productEnt in productList)
                {
                    productEnt.Shorttitle = product.Shorttitle;
                    Session.UpdateByKey(productEnt);
                }
            }
            // Existing short-name records get the title and a fresh modify time.
            if (shortList != null && shortList.Count > 0)
            {
                foreach (Bill_itemShortName shortEnt in shortList)
                {
                    shortEnt.Itemshortname = product.Shorttitle;
                    shortEnt.Modifytime = System.DateTime.Now;
                    try
                    {
                        Session.UpdateByKey(shortEnt);
                    }
                    catch (Exception e)
                    {
                        Renrafen.CommonUtil.Log.WriteLog(e.ToString());
                        
                    }
                    return;

                }
            }
            else
            {
                // With no short-name record for the key, a new one is inserted. It carries the
                // product's code, name, title and platform key.
                try
                {
                    Bill_itemShortName shortEnt = new Bill_itemShortName();
                    shortEnt.Modifytime = DateTime.Now;
                    shortEnt.Code = product.Outercode;
                    shortEnt.Itemname = product.Productname;
                    shortEnt.Itemshortname = product.Shorttitle;
                    shortEnt.Onlinekey = product.Productonlinekey;

                    Session.Insert(shortEnt);
                }
                catch (Exception e)
                {
                    Renrafen.CommonUtil.Log.WriteLog(e.ToString());
                  

                }
            }
        }

        /// <summary>
        /// Renames outer codes in bulk. dicProductCode maps an old outer code to an entity holding
        /// the new Code and Itemname. dicProductName maps the name of an uncoded product to its new
        /// code. Both dictionaries must be non-null, because Count is read on each.
        /// </summary>
        public void Update(Dictionary<string, Bill_itemShortName> dicProductCode, Dictionary<string, string>  dicProductName)
        {
            if (dicProductCode.Count > 0)
            {
                IList<Bill_itemShortName> shortList = new List<Bill_itemShortName>();
                IList<Bill_orderProduct> productList = new List<Bill_orderProduct>();
                foreach (KeyValuePair<string, Bill_itemShortName> keyvalu in dicProductCode)
                {
                    shortList = Session.GetEntityListByWhere<Bill_itemShortName>("Code={0}", keyvalu.Key);
                    // Product rows and short-name records are found by the old code, then both are
                    // moved to the new code.
                    productList = Session.GetEntityListByWhere<Bill_orderProduct>("outerCode={0}", keyvalu.Key);
                    if (productList != null && productList.Count > 0)
                    {
                        foreach (Bill_orderProduct productEnt in productList)
                        {
                            productEnt.Outercode = keyvalu.Value.Code;
                            Session.UpdateByKey(productEnt);
                        }
                    }
                    if (shortList != null && shortList.Count > 0)
                    {
                        foreach (Bill_itemShortName shortEnt in shortList)
                        {
                            shortEnt.Code = keyvalu.Value.Code;
                            shortEnt.Modifytime = System.DateTime.Now;
                            try
                            {
                                Session.UpdateByKey(shortEnt);
                            }
                            catch (Exception e)
                            {
                                Renrafen.CommonUtil.Log.WriteLog(e.ToString());
                                return;

                            }

                        }
                    }
                    else
                    {
                        // With no short-name record for the old code, one is inserted. It gets
                        // only the new code, the item name and a modify time; no short title is
                        // set.
                        try
                        {
                            Bill_itemShortName shortEnt = new Bill_itemShortName();
                            shortEnt.Modifytime = DateTime.Now;
                            shortEnt.Code = keyvalu.Value.Code;
                            shortEnt.Itemname = keyvalu.Value.Itemname;
                            Session.Insert(shortEnt);
                        }
                        catch (Exception e)
                        {
                            Renrafen.CommonUtil.Log.WriteLog(e.ToString());


                        }
                    }
                }
            }
            // Uncoded products are found by name. Once given a non-empty code, they are grouped by
            // that code in GetBillOrderProducts from then on.
            if (dicProductName.Count > 0)
            {
                IList<Bill_itemShortName> shortList = new List<Bill_itemShortName>();
                IList<Bill_orderProduct> productList = new List<Bill_orderProduct>();
                foreach (KeyValuePair<string, string> keyvalu in dicProductName)
                {
                    shortList = Session.GetEntityListByWhere<Bill_itemShortName>("itemName={0}", keyvalu.Key);
                    productList = Session.GetEntityListByWhere<Bill_orderProduct>("ProductName={0}", keyvalu.Key);
                    if (productList != null && productList.Count > 0)
                    {
                        foreach (Bill_orderProduct productEnt in productList)
                        {
                            productEnt.Outercode = keyvalu.Value;
                            Session.UpdateByKey(productEnt);
                        }
                    }
                    if (shortList != null && shortList.Count > 0)
                    {
                        foreach (Bill_itemShortName shortEnt in shortList)
                        {
                            shortEnt.Code = keyvalu.Value;
                            shortEnt.Modifytime = System.DateTime.Now;
                            try
                            {
                                Session.UpdateByKey(shortEnt);
                            }
                            catch (Exception e)
                            {
                                Renrafen.CommonUtil.Log.WriteLog(e.ToString());
                                return;

                            }

                        }
                    }
                    else
                    {
                        // The inserted record takes the product name as its item name and the
                        // mapped value as its code.
                        try
                        {
                            Bill_itemShortName shortEnt = new Bill_itemShortName();
                            shortEnt.Modifytime = DateTime.Now;
                            shortEnt.Code = keyvalu.Value;
                            shortEnt.Itemname = keyvalu.Key;
                            Session.Insert(shortEnt);
                        }
                        catch (Exception e)
                        {
                            Renrafen.CommonUtil.Log.WriteLog(e.ToString());


                        }
                    }
                }
            }
        }
        /// <summary>
        /// 取得订单列表
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrder()
        {
             // Returns every order row, deleted ones included, since no filter is applied.
             return   Session.GetAllEntity<Bill_order>();
        }
    }
}
