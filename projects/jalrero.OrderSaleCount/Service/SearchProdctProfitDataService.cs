/*
 * Builds two product reports from the orders in a date range for one sysid, querying orders in
 * windows of at most one day and then fetching each order's product lines. Lines are grouped by
 * outer code when it is set, and by product name otherwise. GetProductProfitData sums quantity and
 * amount per group, with the unit price taken from the configured price record when it is above
 * zero and from the order line otherwise. The cost comes from the first line's lookup.
 * GetProductScalesSortData sums quantities per group, sorts the groups by count in descending
 * order, and assigns dense ranks and percentage shares of the total quantity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleCount.IDao;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.Common;
using jalrero.OrderSaleCount.DbEntity;
using Renrafen.ToolBox.Tool;

namespace jalrero.OrderSaleCount.Service
{
    /// <summary>
    /// 商品利润统计数据查询
    /// </summary>
    public class SearchProdctProfitDataService : ISearchProdctProfitDataService, IServiceBase
    {
        /// <summary>
        /// 商品利润统计数据
        /// </summary>
        private ISearchProdctProfitDataDao _searchProductProfitDataDao;

        /// <summary>
        /// 构造传入dao层
        /// </summary>
        /// <param name="Dao"></param> 
        public SearchProdctProfitDataService(ISearchProdctProfitDataDao Dao)
        {
            this._searchProductProfitDataDao = Dao;
        }

        /// <summary>
        /// 获取商品利润统计数据 按时间和店铺分批查询
        /// </summary>
        /// <param name="StartTime">查询起始时间</param>
        /// <param name="endTime">查询截至时间</param>
        /// <returns></returns>
        public IList<ProductProfitData> GetProductProfitData(string StartTime, string endTime, int sysid ,string condition)
        {
            List<ProductProfitData> list = new List<ProductProfitData>();
            // Same windowing as the express count: start day D and end day D+2 give the windows D
            // to D+1 and D+1 to D+2.
            DateTime startTime = DataConvert.ToDateTime(StartTime);
            DateTime endtime = DataConvert.ToDateTime(endTime);
            DateTime tmptime;
            while (startTime < endtime)
            {
                TimeSpan ts = endtime - startTime;
                if (ts.Days > 1)
                {
                    tmptime = startTime.AddDays(1);
                }
                else
                {
                    tmptime = endtime;
                }
                //按日期
                IList<Bill_order> billOrderLst = this._searchProductProfitDataDao.GetBillOrderList(startTime.ToString("yyyy-MM-dd")+" 00:00:00", tmptime.ToString("yyyy-MM-dd") + " 00:00:00", sysid);
                if (billOrderLst != null && billOrderLst.Count > 0)
                {
                    foreach (Bill_order bill_orderitem in billOrderLst)
                    {
                        // The condition string goes to the line query unchanged. The ranking
                        // method passes an empty string instead.
                        IList<Bill_orderProduct> billOrderProductLst = this._searchProductProfitDataDao.GetBillOrderProductList(bill_orderitem.Ordercode,condition);
                        if (billOrderProductLst != null && billOrderProductLst.Count > 0)
                        {
                            // Looked up once per order. A null shop leaves ShopName unset for rows
                            // that this order creates.
                            Renrafen.ToolBox.DbEntity.Sys_shop shop = ToolServer.ShopData.GetShopById(bill_orderitem.Shopid);
                            foreach (Bill_orderProduct product in billOrderProductLst)
                            {
                                // Lines with an outer code group by it. Lines without one take the
                                // name branch below.
                                if(!string.IsNullOrEmpty(product.Outercode))
                                {
                                    // A linear search of all rows so far, run for every line.
                                    ProductProfitData itemproduct = list.Find(p => p.ProductOuter == product.Outercode);
                                    if(itemproduct==null)
                                    {
                                        ProductProfitData pp = new ProductProfitData();
                                        pp.ProductPhoto = product.Photo;
                                        pp.ProductOuter = product.Outercode;
                                        pp.ProductName = product.Productname;
                                        pp.ProductCount = product.Nums;
                                        if (shop != null)
                                        {
                                            pp.ShopName = shop.Name;
                                        }
                                        // The cost is set only when a row is created, so
                                        // ProductCost reflects this first lookup alone.
                                        Bill_itemShortName itemshortName = this._searchProductProfitDataDao.GetProductCost(product.Outercode, product.Productname);
                                        if (itemshortName != null)
                                        {
                                            pp.ProductCost = itemshortName.ProductCost;
                                            // A configured price above zero wins. For example,
                                            // with a configured price of 0, a line price of 12.5
                                            // and Nums of 2, the amount is 25.
                                            if (itemshortName.ProductPrice > 0)
                                            {
                                                pp.ProductPrice = itemshortName.ProductPrice;
                                            }
                                            else
                                            {
                                                pp.ProductPrice = product.Price;
                                            }
                                        }
                                        else {
                                            pp.ProductPrice = product.Price;
                                        }
                                        pp.ProductAmount = pp.ProductPrice * product.Nums;
                                        list.Add(pp);
                                    }
                                    else
                                    {
                                        // The check is a substring match, so a new name that is
                                        // part of an existing one is not appended.
                                        if (!itemproduct.ProductName.Contains(product.Productname))
                                        {
                                            itemproduct.ProductName = itemproduct.ProductName + "," + product.Productname;
                                        }
                                        // The first row made with a null shop has a null ShopName.
                                        // A later line that carries a shop then sets it.
                                        if (shop!=null&&(itemproduct.ShopName==null||!itemproduct.ShopName.Contains(shop.Name)))
                                        {
                                            itemproduct.ShopName = itemproduct.ShopName == null ? shop.Name : itemproduct.ShopName + "," + shop.Name;
                                        }
                                        // ProductCount grows with each line. ProductCost keeps the
                                        // value set when the row was created.
                                        itemproduct.ProductCount += product.Nums;
                                        // Later lines add the configured price when it is above
                                        // zero, otherwise the order line price, as the first line.
                                        Bill_itemShortName lineShortName = this._searchProductProfitDataDao.GetProductCost(product.Outercode, product.Productname);
                                        itemproduct.ProductAmount += (lineShortName != null && lineShortName.ProductPrice > 0 ? lineShortName.ProductPrice : product.Price) * product.Nums;
                                    }
                                }
                               else
                                 {
                                     // Rows without an outer code match on the exact product name.
                                     ProductProfitData itemproduct = list.Find(p => p.ProductName == product.Productname);
                                    if(itemproduct==null)
                                    {
                                        ProductProfitData pp = new ProductProfitData();
                                        pp.ProductPrice = product.Price;
                                        pp.ProductPhoto = product.Photo;
                                        pp.ProductOuter = product.Outercode;
                                        pp.ProductName = product.Productname;
                                        pp.ProductCount = product.Nums;
                                        if (shop != null)
                                        {
                                            pp.ShopName = shop.Name;
                                        }
                                        // The price choice and the cost are the same as in the
                                        // outer-code branch.
                                        Bill_itemShortName itemshortName = this._searchProductProfitDataDao.GetProductCost(product.Outercode, product.Productname);
                                        if (itemshortName != null)
                                        {
                                            pp.ProductCost = itemshortName.ProductCost;
                                            if (itemshortName.ProductPrice > 0)
                                            {
                                                pp.ProductPrice = itemshortName.ProductPrice;
                                            }
                                            else
                                            {
                                                pp.ProductPrice = product.Price;
                                            }
                                        }
                                        else {
                                            pp.ProductPrice = product.Price;
                                        }
                                        pp.ProductAmount = pp.ProductPrice * product.Nums;
                                        list.Add(pp);

                                    }
                                    else
                                    {
                                        // This branch adds to the count and amount only.
                                        // ProductName and ShopName keep their first-line values.
                                        itemproduct.ProductCount += product.Nums;
                                        Bill_itemShortName lineShortName = this._searchProductProfitDataDao.GetProductCost(product.Outercode, product.Productname);
                                        itemproduct.ProductAmount += (lineShortName != null && lineShortName.ProductPrice > 0 ? lineShortName.ProductPrice : product.Price) * product.Nums;
                                    }
                                
                                }
                               
                            }
                        }
                    }
                }
                // The next window starts at this window's end.
                startTime = tmptime;
            }
            return list;
        }

        /// <summary>
        /// 根据时间和sysid分批查询商品销售排行数据
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="sysid"></param>
        /// <returns></returns>
        public IList<ProductScalesSortData> GetProductScalesSortData(string startTime, string endTime, int sysid)
        {
            List<ProductScalesSortData> scalesList = new List<ProductScalesSortData>();
            // The sum of Nums over every counted line in the range, used as the denominator for
            // each share.
            long totalCount = 0;
            DateTime datetime1 = DataConvert.ToDateTime(startTime);
            DateTime datetime2 = DataConvert.ToDateTime(endTime);
            DateTime tempTime;
            while (datetime1 < datetime2)
            {
                TimeSpan ts = datetime2 - datetime1;
                if (ts.Days > 1)
                {
                    tempTime = datetime1.AddDays(1);
                }
                else
                {
                    tempTime = datetime2;
                }

                //按日期查询  
                IList<Bill_order> billOrderLst = this._searchProductProfitDataDao.GetBillOrderList(datetime1.ToString("yyyy-MM-dd")+" 00:00:00", tempTime.ToString("yyyy-MM-dd") + " 00:00:00", sysid);

                if (billOrderLst != null && billOrderLst.Count > 0)
                {
                    foreach (Bill_order item in billOrderLst)
                    {
                        // An empty condition is passed, so the line query is the same for every
                        // caller of the ranking.
                        IList<Bill_orderProduct> billOrderProductLst = this._searchProductProfitDataDao.GetBillOrderProductList(item.Ordercode, "");
                        if (billOrderProductLst != null && billOrderProductLst.Count > 0)
                        {
                            foreach (Bill_orderProduct orderproduct in billOrderProductLst)
                            {
                                if (!string.IsNullOrEmpty(orderproduct.Outercode))
                                {
                                    ProductScalesSortData Sortproduct = scalesList.Find(p => p.ProductOuterCode == orderproduct.Outercode);
                                    if (Sortproduct != null)
                                    {
                                        // A substring match decides whether another name is
                                        // appended to the row.
                                        if (!Sortproduct.ProductName.Contains(orderproduct.Productname))
                                        {
                                            Sortproduct.ProductName = Sortproduct.ProductName + "," + orderproduct.Productname;
                                        }
                                        Sortproduct.ProductCount += orderproduct.Nums;
                                    }
                                    else
                                    {
                                        ProductScalesSortData sortproduct = new ProductScalesSortData();
                                        sortproduct.ProductName = orderproduct.Productname;
                                        sortproduct.ProductOuterCode = orderproduct.Outercode;
                                        sortproduct.ProductPhoto = orderproduct.Photo;
                                        sortproduct.ProductCount = orderproduct.Nums;
                                        scalesList.Add(sortproduct);
                                    }
                                }
                                else
                                {
                                    ProductScalesSortData Sortproduct = scalesList.Find(p => p.ProductName == orderproduct.Productname);
                                    if (Sortproduct != null)
                                    {
                                        Sortproduct.ProductCount += orderproduct.Nums;
                                    }
                                    else
                                    {
                                        ProductScalesSortData sortproduct = new ProductScalesSortData();
                                        sortproduct.ProductName = orderproduct.Productname;
                                        sortproduct.ProductOuterCode = orderproduct.Outercode;
                                        sortproduct.ProductPhoto = orderproduct.Photo;
                                        sortproduct.ProductCount = orderproduct.Nums;
                                        scalesList.Add(sortproduct);
                                    }
                                }
                                // Lines from both branches add to the total, so the shares of all
                                // rows add up to about 100%.
                                totalCount = totalCount + orderproduct.Nums;
                            }
                        }
                    }
                }
                datetime1 = tempTime;
            }

            // An empty result is returned unranked.
            if (scalesList != null && scalesList.Count > 0)
            {
                scalesList = SortProductScalesList(scalesList, ReverserInfo.Direction.Descending);
                int rank = 1;
                // Seeded with the top count, so the first row gets rank 1.
                long tempCount = scalesList[0].ProductCount;
                foreach (ProductScalesSortData data in scalesList)
                {
                    // Dense ranking: counts 10, 10 and 7 get ranks 1, 1 and 2.
                    if (tempCount != data.ProductCount)
                    {
                        rank += 1;
                    }

                    data.ProductRank = rank;
                    // For example, a count of 10 out of a total of 27 gives 37.037, which is
                    // formatted as "37.04%".
                    data.ProductProportion = (((data.ProductCount * 100.0) / totalCount).ToString("0.00")) + "%";
                    tempCount = data.ProductCount;
                }
            }
            return scalesList;

        }

        /// <summary>
        /// 销售统计排行排序
        /// </summary>
        /// <param name="scalesList">需要排序的list</param> 
        /// <returns>排序后的结果</returns>
        private List<ProductScalesSortData> SortProductScalesList(List<ProductScalesSortData> scalesList, ReverserInfo.Direction sortdirection)
        {
            ProductScalesSortData pdata = new ProductScalesSortData();
            // The Reverser compares rows by their ProductCount property in the given direction.
            // List.Sort sorts the list in place and does not keep the order of equal counts.
            Reverser<ProductScalesSortData> reverser = new Reverser<ProductScalesSortData>(pdata.GetType(), "ProductCount", sortdirection);
            scalesList.Sort(reverser);
            return scalesList;
        }
    }
}
