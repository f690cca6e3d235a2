/*
 * Pulls a Suning shop's reference data through the Suning API and hands the mapped rows to the
 * shop data DAO: freight templates, purchase categories, brands with a book-brand fallback, book
 * sales catalogs and two-level shop categories. Each entry method for one kind of data checks the
 * shop, turns its Authcode into a token with RijndaelCrypt.DecryptTo, and builds a client from
 * that token and the Appkey. It then calls a recursive overload starting at page 1 with 40 records
 * per page. That overload requests one page, maps its records onto new entities appended to one
 * shared list, and recurses while the page number is below the pageTotal the response reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using suning_api_sdk.BizRequest.CustomItemRequest;
using suning_api_sdk.BizRequest.CustomSaleRequest;
using suning_api_sdk.BizRequest.CustomShopRequest;
using suning_api_sdk.BizResponse.CustomItemResponse;
using suning_api_sdk.BizResponse.CustomSaleResponse;
using suning_api_sdk.BizResponse.CustomShopResponse;
using Renrafen.CommonUtil;
using suning_api_sdk.Models.CustomSaleModel;
using suning_api_sdk.Models.CustomItemModel;
using suning_api_sdk.Models.CustomShopModel;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Suning
{
    internal class SuningBaseDataService
    {
        #region Fields (2)
        /// <summary>
        /// The DAO shared by every call on the single instance; it receives the finished lists,
        /// keyed by the shop Id.
        /// </summary>
        IShopDataDao _shopDataDao = null;
        /// <summary>
        /// Created by the static initializer, so the constructor and its DAO lookup run only once
        /// for the type.
        /// </summary>
        private static SuningBaseDataService _suningBaseDataService = new SuningBaseDataService();
        #endregion

        #region Constructors (1)

        /// <summary>
        /// Private, so the only instance is the one held in _suningBaseDataService; the DAO is
        /// resolved here through ObjectGetter rather than passed in.
        /// </summary>
        private SuningBaseDataService()
        {
            _shopDataDao = ObjectGetter.GetDao<IShopDataDao>();
        }
        #endregion

        #region Methods (1)

        /// <summary>
        /// 单例 获取此类型的唯一实例
        /// </summary>
        /// <returns></returns>
        public static SuningBaseDataService Singleton()
        {
            // Returns the same object on every call, so the DAO it holds is shared by all callers.
            return _suningBaseDataService;
        }
        #endregion


        #region 拉取商城基本信息

        /// <summary>
        /// 下载苏宁商城基本信息
        /// </summary>
        /// <param name="shop">网店</param>
        public void DownloadBaseData(Sys_shop shop)
        {
        }

        private void DownloadOrderInfo(Sys_shop shop)
        {
        }

        private void DownloadFreighttemplate(Sys_shop shop)
        {
            // A missing shop or an empty Authcode ends the call silently: nothing is requested and
            // nothing is saved.
            if (shop == null || string.IsNullOrEmpty(shop.Authcode))
            {
                return;
            }
            // The stored Authcode goes through RijndaelCrypt.DecryptTo to give the token that the
            // client factory takes together with the shop's Appkey.
            string token = RijndaelCrypt.DecryptTo(shop.Authcode);
            DefaultSuningClientExtend client = DefaultSuningClientExtendFactory.GetSuningClient(token, shop.Appkey);
            IList<Sys_shopShip> list = new List<Sys_shopShip>();
            // Starts paging at page 1 with 40 records per page; the recursive overload returns the
            // same list with every fetched page appended.
            list = DownloadFreighttemplate(list, client, 1, 40, shop);
            // Saved once, after all pages are fetched, so rows from pages that came back before a
            // failure are still saved; if the first page failed, the DAO receives an empty list.
            _shopDataDao.SaveShopShip(list, shop.Id);
        }

        /// <summary>
        /// Fetches page pageNo of freight templates, appends one Sys_shopShip per template and
        /// recurses for the next page. A null list is replaced by a new one, and a null client
        /// returns the list unchanged. The other paged overloads in this class follow the same
        /// shape.
        /// </summary>
        private IList<Sys_shopShip> DownloadFreighttemplate(IList<Sys_shopShip> list, DefaultSuningClientExtend client, int pageNo, int pageSize, Sys_shop shop)
        {
            if (list == null)
            {
                list = new List<Sys_shopShip>();
            }

            if (client == null)
            {
                return list;
            }
            // Stays 0 unless a successful response carries respHead, and a value of 0 makes the
            // pageNo < pageTotal test below false, which ends the paging.
            int pageTotal = 0;
            FreighttemplateQueryRequest request = new FreighttemplateQueryRequest();
            request.pageNo = pageNo;
            request.pageSize = pageSize;
            FreighttemplateQueryResponse response = client.ExecuteWithRetry(request);
            if (response != null)
            {
                // An API error is logged with the shop name, user name and error code; the page
                // adds no rows, and because pageTotal is still 0 no further pages are requested.
                if (response.respError != null)
                {
                    Log.WriteLog("下载网店[" + shop.Name + "(" + shop.Username + ")]的运费模版信息时出现异常，(" + response.respError.error_code + ")");
                }
                else
                {
                    if (response.respHead != null)
                    {
                        pageTotal = response.respHead.pageTotal;
                    }
                    List<QueryFreighttemplate> items = response.freightTemplate;
                    // An empty or missing page returns at once, before the paging test, so later
                    // pages are not requested even when pageTotal is larger.
                    if (items == null || items.Count <= 0)
                    {
                        return list;
                    }
                    Sys_shopShip sysShopShip = null;
                    QueryFreighttemplate item = null;
                    for (int i = 0; i < items.Count; i++)
                    {
                        item = items[i];
                        sysShopShip = new Sys_shopShip();
                        // DateTime.Now is read separately for Crtdate and Modifydate, so the two
                        // values can differ by a few ticks.
                        sysShopShip.Crtdate = DateTime.Now;
                        // The template id becomes Keys, the shipping type is kept in Remark, and
                        // Synchstate is set to 1 on each row.
                        sysShopShip.Keys = item.freighttemplateid;
                        sysShopShip.Modifydate = DateTime.Now;
                        sysShopShip.Name = item.freighttemplatename;
                        sysShopShip.Remark = item.shippingtype;
                        sysShopShip.Shopid = shop.Id;
                        sysShopShip.Synchstate = 1;
                        list.Add(sysShopShip);
                    }
                }
            }
            else
            {
                // A null response is logged the same way as an error and likewise stops the
                // paging.
                Log.WriteLog("下载网店[" + shop.Name + "(" + shop.Username + ")]的运费模版时出现异常，接口返回空引用");
            }

            // Example: with pageTotal 3, calls run for pages 1, 2 and 3; on page 3 the test fails
            // and the list is returned back through each caller. Each extra page adds one stack
            // frame.
            if (pageNo < pageTotal)
            {                
                pageNo++;
                list = DownloadFreighttemplate(list, client, pageNo, pageSize, shop);
            }
            return list;
        }

        private void DownloadShopCategory(Sys_shop shop)
        {
            if (shop == null || string.IsNullOrEmpty(shop.Authcode))
            {
                return;
            }
            string token = RijndaelCrypt.DecryptTo(shop.Authcode);
            DefaultSuningClientExtend client = DefaultSuningClientExtendFactory.GetSuningClient(token, shop.Appkey);
            // The same category list is sent first to SaveUserSortToSysSort and then to
            // SaveUserSort for this shop, so both calls receive the same objects.
            IList<User_sort> list = new List<User_sort>();
            list = DownloadShopCategory(list, client, 1, 40, shop);
            _shopDataDao.SaveUserSortToSysSort(list);
            _shopDataDao.SaveUserSort(list, shop.Id);
        }

        /// <summary>
        /// Pages through purchase categories in the same way as the freight overload, but keeps
        /// only some of them; each kept category becomes a User_sort with no parent.
        /// </summary>
        private IList<User_sort> DownloadShopCategory(IList<User_sort> list, DefaultSuningClientExtend client, int pageNo, int pageSize, Sys_shop shop)
        {
            if (list == null)
            {
                list = new List<User_sort>();
            }
            if (client == null)
            {
                return list;
            }

            int pageTotal = 0;
            CategoryQueryRequest request = new CategoryQueryRequest();                        
            request.pageNo = pageNo;
            request.pageSize = pageSize;
            CategoryQueryResponse response = client.ExecuteWithRetry(request);

            if (response != null)
            {
                if (response.respError != null)
                {
                    Log.WriteLog("下载网店[" + shop.Name + "(" + shop.Username + ")]的采购类目信息时出现异常，(" + response.respError.error_code + ")");
                }
                else
                {
                    if (response.respHead != null)
                    {
                        pageTotal = response.respHead.pageTotal;
                    }
                    List<CategoryQuery> items = response.category;
                    if (items == null || items.Count <= 0)
                    {
                        return list;
                    }
                    User_sort user_sort = null;
                    CategoryQuery item = null;
                    for (int i = 0; i < items.Count; i++)
                    {
                        item = items[i];
	                    user_sort = new User_sort();		
	                    // Categories whose isBottom is exactly "N" are skipped; any other value,
	                    // null included, is kept. The User_sort built just above is then dropped
	                    // unused.
	                    if (item.isBottom == "N")
	                    {
	                        continue;
	                    }
                        // ParentId and SortId are fixed at 0, so the list is flat; the hierarchy
                        // survives only as the descPath text in SortPath. SysId is set to the
                        // constant 12.
                        user_sort.ParentId = 0;
                        user_sort.ShopId = shop.Id;
                        user_sort.SortId = 0;
                        user_sort.SortKey = item.categoryCode;
                        user_sort.SysId = 12;
                        user_sort.SortName = item.categoryName;
                        user_sort.SortPath = item.descPath;
	                    list.Add(user_sort); 		
                    }
                }
            }
            else
            {
                Log.WriteLog("下载网店[" + shop.Name + "(" + shop.Username + ")]的采购类目时出现异常，接口返回空引用");
            }

            // Skipped categories still count toward a non-empty page, so a page made up only of
            // "N" entries still moves the paging on to the next page.
            if (pageNo < pageTotal)
            {                
                pageNo++;
                list = DownloadShopCategory(list, client, pageNo, pageSize, shop);
            }
            return list;
        }

        private void DownloadShopBrand(Sys_shop shop)
        {
            if (shop == null || string.IsNullOrEmpty(shop.Authcode))
            {
                return;
            }
            string token = RijndaelCrypt.DecryptTo(shop.Authcode);
            DefaultSuningClientExtend client = DefaultSuningClientExtendFactory.GetSuningClient(token, shop.Appkey);

            // Stays 0 unless the book-brand fallback below returns rows.
            int isTmall = 0;            
            IList<Cp_Brand> list = new List<Cp_Brand>();            
            //先下载普通商品的品牌
            list = DowndloadSuningBrand(list, client, 1, 40, shop);
            //没有自由品牌则使用苏宁的图书分类来做品牌从当前已上传图书的分类中取品牌
            if (list.Count <= 0)
            {
                // Reached only when the ordinary brand query gave no rows, which also happens when
                // that query failed. The list is still empty here, so the book brands become the
                // whole list.
                list = DowndloadSuningBookBrand(list, client, 1, 40, shop);
                if (list.Count > 0)
                {
                    // Finding book brands sets Istmall to 1 on the passed-in shop object and saves
                    // it through UpdateShopInfo before the sales catalog is fetched. When no book
                    // brands come back, the shop is left unchanged.
                    isTmall = 1;
                    shop.Istmall = isTmall;
                    _shopDataDao.UpdateShopInfo(shop);
                    IList<Sn_bookSalescatalog> bookSalescatalogList = new List<Sn_bookSalescatalog>();
                    // The book sales catalog is downloaded and saved only on this book-brand path,
                    // and always from page 1 with 40 per page.
                    bookSalescatalogList = DowndloadSuningBookSalescatalog(bookSalescatalogList, client, 1, 40, shop);
                    _shopDataDao.SaveBookSalescatalog(bookSalescatalogList, shop.Id);

                }
            }
            // Runs on both paths, even when both brand queries came back empty, so SaveBrand can
            // be handed an empty list.
            _shopDataDao.SaveBrand(list, shop.Id);
        }

        /// <summary>
        /// 下载苏宁图书销售类目
        /// </summary>
        /// <param name="list"></param>
        /// <param name="client"></param>
        /// <param name="pageNo"></param>
        /// <param name="pageSize"></param>
        /// <param name="shop"></param>
        /// <returns></returns>
        private IList<Sn_bookSalescatalog> DowndloadSuningBookSalescatalog(IList<Sn_bookSalescatalog> list, DefaultSuningClientExtend client, int pageNo, int pageSize, Sys_shop shop)
        {
            if (list == null)
            {
                list = new List<Sn_bookSalescatalog>();
            }

            if (client == null)
            {
                return list;
            }
            int pageTotal = 0;
            BookSalescatalogQueryRequest request = new BookSalescatalogQueryRequest();
            request.pageNo = pageNo;
            request.pageSize = pageSize;
            // Errors, null responses and paging are handled as in the freight overload.
            BookSalescatalogQueryResponse response = client.ExecuteWithRetry(request);
            if (response != null)
            {
                if (response.respError != null)
                {
                    Log.WriteLog("下载网店[" + shop.Name + "(" + shop.Username + ")]的文化用品销售类目时出现异常，(" + response.respError.error_code + ")");
                }
                else
                {
                    if (response.respHead != null)
                    {
                        pageTotal = response.respHead.pageTotal;
                    }
                    List<BookSalescatalogQuery> items = response.salesCatalog;
                    if (items == null || items.Count <= 0)
                    {
                        return list;
                    }
                    Sn_bookSalescatalog cm = null;
                    BookSalescatalogQuery item = null;
                    for (int i = 0; i < items.Count; i++)
                    {
                        item = items[i];
                        // Each catalog row keeps its grade, bottom flag, parent code and hierarchy
                        // text exactly as received, so the tree can be rebuilt from
                        // ParentCatalogCode. Unlike the purchase categories, no row is filtered
                        // out.
                        cm = new Sn_bookSalescatalog();
                        cm.ShopId = shop.Id;
                        cm.SysId = 12;
                        cm.Grade = item.grade;
                        cm.HeirarchyDesc = item.heirarchyDesc;
                        cm.IsBottom = item.isBottom;
                        cm.ParentCatalogCode = item.parentCatalogCode;
                        cm.SalesCatalogCode = item.salesCatalogCode;
                        cm.SalesCatalogName = item.salesCatalogName;
                        list.Add(cm);
                    }
                }
            }
            else
            {
                Log.WriteLog("下载网店[" + shop.Name + "(" + shop.Username + ")]的文化用品销售类目时出现异常，接口返回空引用");
            }

            if (pageNo < pageTotal)
            {
                pageNo++;
                list = DowndloadSuningBookSalescatalog(list, client, pageNo, pageSize, shop);
            }
            return list;
        }

        /// <summary>
        /// 下载苏宁图书品牌列表
        /// </summary>
        /// <param name="list"></param>
        /// <param name="client"></param>
        /// <param name="pageNo"></param>
        /// <param name="pageSize"></param>
        /// <param name="shop"></param>
        /// <returns></returns>
        private IList<Cp_Brand> DowndloadSuningBookBrand(IList<Cp_Brand> list, DefaultSuningClientExtend client, int pageNo, int pageSize, Sys_shop shop)
        {
            if (list == null)
            {
                list = new List<Cp_Brand>();
            }
            if (client == null)
            {
                return list;
            }
            int pageTotal = 0;
            //下载文化用品品牌查询
            BookBrandQueryRequest request = new BookBrandQueryRequest();
            request.pageNo = pageNo;
            request.pageSize = pageSize;
            BookBrandQueryResponse response = client.ExecuteWithRetry(request);
            if (response != null)
            {
                if (response.respError != null)
                {
                    Log.WriteLog("下载网店[" + shop.Name + "(" + shop.Username + ")]的文化用品品牌出现异常，(" + response.respError.error_code + ")");
                }
                else
                {
                    if (response.respHead != null)
                    {
                        pageTotal = response.respHead.pageTotal;
                    }
                    List<BookBrandQuery> items = response.brand;
                    if (items == null || items.Count <= 0)
                    {
                        return list;
                    }
                    Cp_Brand cm = null;
                    BookBrandQuery item = null;
                    for (int i = 0; i < items.Count; i++)
                    {
                        item = items[i];
                        // Mapped in the same way as in DowndloadSuningBrand: Pid and Vid are 0,
                        // Pname is empty, and the brand name, brand code and category code come
                        // from the record. Rows from either source therefore look alike to
                        // SaveBrand.
                        cm = new Cp_Brand();
                        cm.Shopid = shop.Id;
                        cm.Modifydate = DateTime.Now;
                        cm.Pid = 0;
                        cm.Pname = string.Empty;
                        cm.Vid = 0;
                        cm.Vname = item.brandName;
                        cm.BrandCode = item.brandCode;
                        cm.CategoryCode = item.categoryCode;
                        list.Add(cm);
                    }
                }
            }
            else
            {
                Log.WriteLog("下载网店[" + shop.Name + "(" + shop.Username + ")]的自定义分类出现异常，接口返回空引用");
            }

            if (pageNo < pageTotal)
            {
                pageNo++;
                list = DowndloadSuningBookBrand(list, client, pageNo, pageSize, shop);
            }
            return list;
        }

        /// <summary>
        /// Pages through the shop's ordinary brand query, with the same rules for null lists, null
        /// clients, errors and paging as the other overloads.
        /// </summary>
        private IList<Cp_Brand> DowndloadSuningBrand(IList<Cp_Brand> list, DefaultSuningClientExtend client, int pageNo, int pageSize, Sys_shop shop)
        {
            if (list == null)
            {
                list = new List<Cp_Brand>();
            }

            if (client == null)
            {
                return list;
            }

            int pageTotal = 0;
            //下载自由品牌查询
            BrandQueryRequest request = new BrandQueryRequest();
            request.pageNo = pageNo;
            request.pageSize = pageSize;
            BrandQueryResponse response = client.ExecuteWithRetry(request);
            
            if (response != null)
            {
                if (response.respError != null)
                {
                    Log.WriteLog("下载网店[" + shop.Name + "(" + shop.Username + ")]的品牌出现异常，(" + response.respError.error_code + ")");
                }
                else
                {
                    if (response.respHead != null)
                    {
                        pageTotal = response.respHead.pageTotal;
                    }
                    List<BrandQuery> items = response.brand;
                    if (items == null || items.Count <= 0)
                    {
                        return list;
                    }
                    Cp_Brand cm = null;
                    BrandQuery item = null;
                    for (int i = 0; i < items.Count; i++)
                    {
                        item = items[i];                          
                        cm = new Cp_Brand();                            
                        cm.Shopid = shop.Id;
                        cm.Modifydate = DateTime.Now;
                        cm.Pid = 0;
                        cm.Pname = string.Empty;
                        cm.Vid = 0;
                        cm.Vname = item.brandName;
                        cm.BrandCode = item.brandCode;
                        cm.CategoryCode = item.categoryCode;
                        
                        list.Add(cm);
                    }
                }
            }
            else
            {
                Log.WriteLog("下载网店[" + shop.Name + "(" + shop.Username + ")]的自定义分类出现异常，接口返回空引用");
            }

            if (pageNo < pageTotal)
            {
                pageNo++;
                list = DowndloadSuningBrand(list, client, pageNo, pageSize, shop);
            }
            return list;
        }

        /// <summary>
        /// Pages through shop categories and flattens each first-level category, together with its
        /// second-level children, into one list.
        /// </summary>
        private IList<Sys_shopSort> DowndloadSuningShopSort(IList<Sys_shopSort> list, DefaultSuningClientExtend client, int pageNo, int pageSize, Sys_shop shop)
        {
            if (list == null)
            {
                list = new List<Sys_shopSort>();
            }

            if (client == null)
            {
                return list;
            }

            int pageTotal = 0;
            ShopcategoryQueryRequest request = new ShopcategoryQueryRequest();
            request.pageNo = pageNo;
            request.pageSize = pageSize;
            ShopcategoryQueryResponse response = client.ExecuteWithRetry(request);
            if (response != null)
            {
                if (response.respError != null)
                {
                    Log.WriteLog("下载网店[" + shop.Name + "(" + shop.Username + ")]的自定义分类出现异常，(" + response.respError.error_code + ")");
                }
                else
                {
                    if (response.respHead != null)
                    {
                        pageTotal = response.respHead.pageTotal;
                    }
                    List<ShopCategoryQuery> items = response.shopCategory;
                    if (items == null || items.Count <= 0)
                    {
                        return list;
                    }
                    Sys_shopSort sysShopSort = null;
                    ShopCategoryQuery item = null;
                    for (int i = 0; i < items.Count; i++)
                    {
                        item = items[i];

                        sysShopSort = new Sys_shopSort();
                        // First-level rows use the category code as both Apikey and Keyinshop,
                        // with an empty Parent and Path, Parentid 0 and Sortlevels 1; Isupload is
                        // 1 and Isdelete is 0.
                        sysShopSort.Apikey = item.firstCategoryCode;
                        sysShopSort.Isdelete = 0;
                        sysShopSort.Isupload = 1;
                        sysShopSort.Keyinshop = item.firstCategoryCode;
                        sysShopSort.Modifydate = DateTime.Now;
                        sysShopSort.Parent = "";
                        sysShopSort.Parentid = 0;
                        sysShopSort.Path = "";
                        sysShopSort.Shopid = shop.Id;
                        sysShopSort.Sortlevels = 1;
                        sysShopSort.Sortname = item.firstCategoryName;
                        sysShopSort.Synchstate = 1;
                        sysShopSort.Uploadfailmsg = null;
                        // The parent row is added before its children, so the list order is each
                        // first-level category followed by its own second-level categories.
                        list.Add(sysShopSort);

                        // A first-level category with a null or empty secondCategory list adds
                        // only its own row.
                        if (item.secondCategory != null && item.secondCategory.Count > 0)
                        {
                            SecondCategory second = null;
                            List<SecondCategory> secondList = item.secondCategory;
                            for (int j = 0; j < secondList.Count; j++)
                            {
                                second = secondList[j];

                                sysShopSort = new Sys_shopSort();
                                sysShopSort.Apikey = second.secondCategoryCode;
                                sysShopSort.Isdelete = 0;
                                sysShopSort.Isupload = 1;
                                sysShopSort.Keyinshop = second.secondCategoryCode;
                                sysShopSort.Modifydate = DateTime.Now;
                                sysShopSort.Parent = item.firstCategoryName;
                                // Each child points to its parent through Parentid, the
                                // first-level code converted with DataConvert.ToInt, and carries
                                // the parent's name as both Parent and Path, with Sortlevels 2.
                                // Deeper levels are not read.
                                sysShopSort.Parentid = DataConvert.ToInt(item.firstCategoryCode);
                                sysShopSort.Path = item.firstCategoryName;
                                sysShopSort.Shopid = shop.Id;
                                sysShopSort.Sortlevels = 2;
                                sysShopSort.Sortname = second.secondCategoryName;
                                sysShopSort.Synchstate = 1;
                                sysShopSort.Uploadfailmsg = null;
                                list.Add(sysShopSort);
                            }
                        }
                    }
                }
            }
            else
            {
                Log.WriteLog("下载网店[" + shop.Name + "(" + shop.Username + ")]的自定义分类出现异常，接口返回空引用");
            }

            // Uses the same paging test as the other overloads, so child rows are gathered page by
            // page along with their parents.
            if (pageNo < pageTotal)
            {
                pageNo++;
                list = DowndloadSuningShopSort(list, client, pageNo, pageSize, shop);
            }
            return list;
        }

        /// <summary>
        /// Entry method for shop categories: it uses the same shop check and token setup as the
        /// others, and the flattened two-level list is saved with SaveShopSort under the shop Id.
        /// </summary>
        private void DowndloadSuningShopSort(Sys_shop shop)
        {
            if (shop == null || string.IsNullOrEmpty(shop.Authcode))
            {
                return;
            }

            string token = RijndaelCrypt.DecryptTo(shop.Authcode);
            DefaultSuningClientExtend client = DefaultSuningClientExtendFactory.GetSuningClient(token, shop.Appkey);
         
            IList<Sys_shopSort> list = new List<Sys_shopSort>();

            // Starts at page 1 with 40 per page; the returned list holds the first-level and
            // second-level rows from every page fetched.
            list = DowndloadSuningShopSort(list, client, 1, 40, shop);
            _shopDataDao.SaveShopSort(list, shop.Id);
        }
        #endregion
    }
}
