/*
 * Supplies the data for the product profit statistics: orders in a time range, optionally limited
 * to the shops of one sysid, and the product lines of one order, optionally narrowed by a keyword.
 * It also returns the stored cost record of a product. GetProductCost finds that
 * Bill_itemShortName row the same way OrderListDao.SaveProductCost matches it, by Code or else by
 * item name.
 */
using System;
using System.Collections.Generic;

using jalrero.OrderSaleCount.DbEntity;
using jalrero.OrderSaleCount.IDao;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleCount.Dao
{
    public class SearchProductProfitDataDao : CommonBaseDao, ISearchProdctProfitDataDao, IDaoBase
    {

        public IList<Bill_order> GetBillOrderList(string startTime, string endTime, int sysid)
        {

            IList<Bill_order> billorderlist = new List<Bill_order>();
            var filter = string.Empty;
            // A positive sysid restricts the orders to the shops ToolServer returns for it. A
            // sysid of 0, a negative value, or a system with no shops adds no shop clause.
            if (sysid > 0)
            {
                var shoplist = GetshopbySysid(sysid);
                if (shoplist != null && shoplist.Count > 0)
                {
                    filter += "(";
                    int idx = 1;
                    foreach (var shop in shoplist)
                    {
                        // idx counts from 1, so the last shop closes the parenthesis. Example:
                        // shops 4 and 9 give "(shopId= 4 or shopId= 9) and ", and a single shop 4
                        // gives "(shopId= 4) and ".
                        if (idx == shoplist.Count)
                        {
                            filter +=  "shopId= " + shop.Id + ") and "; 
                        }
                        else
                        {
                            filter += "shopId= " + shop.Id + " or ";
                        }
                        idx++;
                    }
                }
            }
            // Uses the same state, isDelete and strict TradeTime bounds as
            // OrderListDao.GetOrderByTimeAndState.
            filter += "(state=2 or state=3) and ";
            filter += "TradeTime >{0} and TradeTime<{1} and isDelete = 0";
            billorderlist = this.Session.GetEntityListByWhere<Bill_order>(filter, new object[] { startTime, endTime }, new[] { "ordercode" });
            return billorderlist;
        }

        IList<Sys_shop> GetshopbySysid(int sysid)
        {
            return ToolServer.ShopData.GetShopsBySys(sysid);
        }

        public IList<Bill_orderProduct> GetBillOrderProductList(string orderCode,string condition)
        {
            IList<Bill_orderProduct> billorderproductlist = new List<Bill_orderProduct>();
            var filter = string.Empty;
            var args = new List<object>();
            // When a keyword is given, it is matched as a substring of either the product name or
            // the outer code, through {0} and {1}.
            if (!string.IsNullOrEmpty(condition))
            {
                filter += "(productName like {0} or outerCode like {1}) and ";
                args.Add("%" + condition + "%");
                args.Add("%" + condition + "%");
            }
            // The orderCode placeholder follows the keyword arguments, so it is {2} with a keyword
            // and {0} without one. A null orderCode is sent as an empty string.
            filter += "orderCode ={" + args.Count + "}";
            args.Add(orderCode ?? string.Empty);
            billorderproductlist = this.Session.GetEntityListByWhere<Bill_orderProduct>(filter, args.ToArray());
            return billorderproductlist;
        }


        public Bill_itemShortName GetProductCost(string outerCode, string productName)
        {
            IList<Bill_itemShortName> list = new List<Bill_itemShortName>();
            Bill_itemShortName productCost = null;
            // Matching mirrors OrderListDao.SaveProductCost: by Code when outerCode is non-empty,
            // and otherwise by itemName, with a null name treated as empty.
            if (string.IsNullOrEmpty(outerCode))
            {
                list = this.Session.GetEntityListByWhere<Bill_itemShortName>("itemName={0}", productName ?? string.Empty);

            }
            else
            {
                list = this.Session.GetEntityListByWhere<Bill_itemShortName>("Code={0}", outerCode);
            }

            // Only the first match is returned; null means no record matched this product.
            if (list != null && list.Count > 0)
            {
                productCost = list[0];
            }

            return productCost;
        }
    }
}
