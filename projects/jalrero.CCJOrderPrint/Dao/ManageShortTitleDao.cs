// ManageShortTitleDao: no part of this tool holds it; written after the 1688 order tool's ManageShortTitleDao (projects/jalrero.IxvonexOrderPrint/Dao/ManageShortTitleDao.cs), in this tool's namespace.
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;
using jalrero.CCJOrderPrint.Common;
using jalrero.CCJOrderPrint.DbEntity;
using jalrero.CCJOrderPrint.IDao;

namespace jalrero.CCJOrderPrint.Dao
{
    public class ManageShortTitleDao : CommonBaseDao, IManageShortTitleDao
    {
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code)
        {
            List<Bill_orderProduct> listProducts = new List<Bill_orderProduct>();

            string strWhere = "";
            string strOrdersp = "select id from bill_order where  isDelete=0";
            if (id > 0)
            {
                strOrdersp += string.Format(" and  shopId={0}", id);
            }
            if (string.IsNullOrEmpty(code))
            {
                strWhere = "bill_order_id in (" + strOrdersp + " )";
            }
            else
            {
                // Single quotes in the search text are doubled so the text stays inside the LIKE
                // literal. The same text is matched against name, short title and outer code.
                strWhere = string.Format("bill_order_id in (" + strOrdersp + " ) and (productName like '%{0}%' or shortTitle like '%{0}%' or outerCode like '%{0}%') ", EscapeSql(code));
            }
            var pps = Session.GetEntityListByWhere<Bill_orderProduct>(strWhere);
            // A null result from the session is passed through as null, not as an empty list.
            if (pps == null) return null;
            IList<Bill_orderProduct> pps2 = new List<Bill_orderProduct>();
            IList<Bill_orderProduct> pps3 = new List<Bill_orderProduct>(); //outerCode 为空的商品
            // Products are split on whether they carry an outer code, because the two groups are
            // de-duplicated by different keys.
            foreach (var billOrderProduct in pps)
            {
                if (String.IsNullOrEmpty(billOrderProduct.Outercode))
                    pps3.Add(billOrderProduct);
                else
                    pps2.Add(billOrderProduct);
            }
            // Products without an outer code are kept once per product name. They are added first,
            // so they come before the coded ones in the result.
            foreach (var billOrderProduct in pps3)
            {
                if (listProducts.FindIndex(p => p.Productname == billOrderProduct.Productname) < 0)
                    listProducts.Add(billOrderProduct);
            }

            // Products with an outer code are kept once per code. For example, three rows with
            // code A1 and two uncoded rows named X give two entries.
            foreach (var billOrderProduct in pps2)
            {
                if (listProducts.FindIndex(p => p.Outercode == billOrderProduct.Outercode) < 0)
                    listProducts.Add(billOrderProduct);
            }

            return listProducts;
        }

        public void DeleteOrder(int id)
        {
            Session.DeleteByKey<Bill_orderProduct>(id);
        }


        public void Update(Bill_orderProduct product, bool isDel)
        {
            // An empty short title is ignored unless isDel is set. In that case the empty title is
            // written through, which clears the existing title.
            if (String.IsNullOrEmpty(product.Shorttitle) && !isDel)
            {
                return;
            }
            IList<Bill_itemShortName> listSubName = new List<Bill_itemShortName>();
            IList<Bill_orderProduct> listOrder = new List<Bill_orderProduct>();
            // Matching uses the product name when there is no outer code and the code otherwise,
            // the same keys the product list groups by.
            if (string.IsNullOrEmpty(product.Outercode))
            {
                listSubName = Session.GetEntityListByWhere<Bill_itemShortName>("itemName={0}", product.Productname);
                listOrder = Session.GetEntityListByWhere<Bill_orderProduct>("ProductName={0}", product.Productname);
            }
            else
            {
                listSubName = Session.GetEntityListByWhere<Bill_itemShortName>("Code='" + EscapeSql(product.Outercode) + "'");
                listOrder = Session.GetEntityListByWhere<Bill_orderProduct>("outerCode='" + EscapeSql(product.Outercode) + "'");
            }
            // Every order line sharing the key gets the new title, so the title shows on all their
            // printed slips.
            if (listOrder.Count > 0)
            {
                foreach (var billItemShortName in listOrder)
                {
                    billItemShortName.Shorttitle = product.Shorttitle;
                    Session.UpdateByKey<Bill_orderProduct>(billItemShortName);
                }
            }
            if (listSubName != null && listSubName.Count > 0)
            {
                foreach (var billItemShortName in listSubName)
                {
                    billItemShortName.Itemshortname = product.Shorttitle;
                    billItemShortName.Modifytime = DateTime.Now;
                    try
                    {
                        Session.UpdateByKey<Bill_itemShortName>(billItemShortName);
                    }
                    catch (Exception e)
                    {
                        Log.WriteLog(e.ToString());
                    }
                    // Only the first matching short-name record is updated. Any duplicates keep
                    // their old title.
                    break;
                }
            }
            else
            {
                // When no short-name record exists yet, one is created so later orders with this
                // key can pick up the title.
                try
                {
                    Bill_itemShortName billItemShortName = new Bill_itemShortName();
                    billItemShortName.Modifytime = DateTime.Now;
                    billItemShortName.Code = product.Outercode;
                    billItemShortName.Itemname = product.Productname;
                    billItemShortName.Itemshortname = product.Shorttitle;
                    billItemShortName.Onlinekey = product.Productonlinekey;
                    Session.Insert<Bill_itemShortName>(billItemShortName);
                }
                catch (Exception e)
                {
                    Log.WriteLog(e.ToString());
                }
            }
        }

        public void Update(Bill_orderProduct product)
        {
            Update(product, false);
        }

        public IList<Bill_order> GetOrder()
        {
            return Session.GetAllEntity<Bill_order>();
        }

        public Bill_order GetOrderById(int id)
        {
            return Session.GetEntityByKey<Bill_order>(id);
        }
    }
}
