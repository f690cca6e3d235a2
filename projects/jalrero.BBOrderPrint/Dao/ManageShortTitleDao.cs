// ManageShortTitleDao: the short-title dao of the Beibei tool, the members its ManageShortTitleService calls, after the Mengtui tool's copy
// of the Pinduoduo tool's dao of the same name (part 124); no part of this tool holds it.
using System;
using System.Collections.Generic;
using System.Linq;
using jalrero.BBOrderPrint.IDao;
using Renrafen.ToolBox.Common;
using jalrero.BBOrderPrint.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;

namespace jalrero.BBOrderPrint.Dao
{
    /// <summary>
    /// Data access for the order products and their short names.
    /// </summary>
    public class ManageShortTitleDao : CommonBaseDao, IManageShortTitleDao
    {
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlEscape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 查询商品
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public IList<Bill_orderProduct> GetBillOrderProducts(int id, string code)
        {
            List<Bill_orderProduct> resultList = new List<Bill_orderProduct>();

            string whereStr = string.Empty;
            string shopStr = "select id from bill_order where  isDelete=0";
            if (id > 0)
            {
                shopStr += string.Format(" and  shopId={0}",id);
            }
            if (string.IsNullOrEmpty(code))
            {
                // Without a search term, grouping by productName and outerCode cuts the rows down
                // to one per name and code pair before the de-duplication below runs.
                whereStr ="bill_order_id in ("+shopStr+" ) group by productName,outerCode having count(*) >0";
            }
            else
            {
                whereStr= string.Format("bill_order_id in (" + shopStr + " ) and (productName like '%{0}%' or shortTitle like '%{0}%' or outerCode like '%{0}%') ",SqlEscape(code));
            }

            IList<Bill_orderProduct> billOrderProductList = base.Session.GetEntityListByWhere<Bill_orderProduct>(whereStr, null, "productName","outerCode");
            // A null list from the session is passed on as null, not as an empty list.
            if (null == billOrderProductList) return null;
            IList<Bill_orderProduct> billOrderProductsByNoCodeList = new List<Bill_orderProduct>();
            IList<Bill_orderProduct> billOrderProductsByNameList = new List<Bill_orderProduct>();
            //数据去重，先放无编码的商品(按名称去重),再放有编码的商品(按编码去重)
            foreach (var bop in billOrderProductList)
            {
                // Rows with an empty outer code can only be told apart by name, so they are split
                // from the coded rows and de-duplicated by a different key.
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
                // Uncoded rows go in first, one per product name.
                if (resultList.FindIndex(p => p.Productname == billOrderProduct.Productname) < 0)
                {
                    resultList.Add(billOrderProduct);
                }
            }
            //再将输入code查询的数据所在订单添加进去--避免列表已经添加了输入名字 模糊查询的数据所在订单数据，但是跟输入code数据是重复所在的情况下，必须带出来；
            foreach (var billOrderProduct in billOrderProductsByNameList)
            {
                // Coded rows are de-duplicated by outer code against everything already added. An
                // uncoded row has an empty code, so it never blocks a coded row.
                if (resultList.FindIndex(p => p.Outercode == billOrderProduct.Outercode) < 0)
                {
                    resultList.Add(billOrderProduct);
                }
            }

            IList<Bill_orderProduct> billOrderProducts = new List<Bill_orderProduct>();

            foreach (var item in resultList)
            {
                // Quotes are doubled in place so the values can be put inside the quoted SQL
                // literals below. This changes the items in resultList, but the returned list
                // holds the rows fetched again at 98.
                if (!string.IsNullOrEmpty(item.Productname) && item.Productname.Contains("'"))
                {
                    item.Productname = item.Productname.Replace("'", "''");
                }

                if (!string.IsNullOrEmpty(item.Outercode) && item.Outercode.Contains("'"))
                {
                    item.Outercode =item.Outercode.Replace("'", "''");
                }
                // Fetches the first stored row for each name and code pair. Pairs with no row are
                // dropped, so the result can be shorter than resultList.
                Bill_orderProduct billOrderProduct = base.Session.GetFristEntityByWhere<Bill_orderProduct>("productName='" + item.Productname + "' and outerCode='" + item.Outercode + "'");
                if (null != billOrderProduct)
                {
                    billOrderProducts.Add(billOrderProduct);
                }
            }

            return billOrderProducts;
        }

        /// <summary>
        /// 查询所有订单
        /// </summary>
        /// <returns></returns>
        public IList<Bill_order> GetOrder()
        {
            return base.Session.GetAllEntity<Bill_order>();
        }
    
        /// <summary>
        /// Copies the short title to every order product with the same online key and to its
        /// short-name record, creating that record when none exists. An empty title is ignored
        /// unless isDel is set, which clears the title.
        /// </summary>
        public void Update(Bill_orderProduct product, bool isDel)
        {

            if (string.IsNullOrEmpty(product.Shorttitle) && !isDel)
            {
                return;
            }
            if (!string.IsNullOrEmpty(product.Productonlinekey))
            {
                IList<Bill_itemShortName> ItemShortnameList = Session.GetEntityListByWhere<Bill_itemShortName>("onlineKey={0}", product.Productonlinekey);
                IList<Bill_orderProduct> billOrderProducts = Session.GetEntityListByWhere<Bill_orderProduct>("productOnlineKey={0}", product.Productonlinekey);
                // Every order product with this key gets the new title, not only the one passed
                // in.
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
                    foreach (Bill_itemShortName temp in ItemShortnameList)
                    {
                        temp.Itemshortname = product.Shorttitle;
                        temp.Modifytime = DateTime.Now;
                        // Only the first matching short-name record is updated; the method returns
                        // either way, so no new record is inserted when one exists.
                        try
                        {
                            Session.UpdateByKey<Bill_itemShortName>(temp);
                            return;
                        }
                        catch (Exception ex)
                        {
                            // A failed update is logged and swallowed, so the caller sees no
                            // error.
                            Log.WriteLog(ex.ToString());
                            return;
                        }
                    }
                }
            }

            // Reached when the product has no online key or no short-name record exists yet; then
            // a new record is inserted.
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

        /// <summary>
        /// Normal save, where an empty short title leaves the stored data unchanged.
        /// </summary>
        public void Update(Bill_orderProduct product)
        {
            Update(product, false);
        }
    }
}
