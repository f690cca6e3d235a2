/*
 * Pulls a shop's reference data from the JD open API and stores it through IShopDataDao. It covers
 * custom shop categories, image-space categories, subscription status, sellable categories and
 * authorised brands. DownloadBaseData runs the five downloads in a fixed order. Each download gets
 * a client from DefaultJdClientFactory, executes a request, maps the returned items into local
 * entity objects and hands the whole list, or the reloaded shop, to one DAO call keyed by shop id.
 * The string-returning methods return an empty string for success and a message for failure, and
 * they log any non-empty message in their finally block. Every caller reaches the same instance
 * through Singleton().
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.Service.Cache;
using static Renrafen.ToolBox.Tool.ToolServer;
using System;
using System.Collections.Generic;
using BeltaRel;
using BeltaRel.Request.Seller;
using BeltaRel.Response.Seller;
using BeltaRel.Domain.Sellercat;
using BeltaRel.Request.Sellercat;
using BeltaRel.Response.Sellercat;
using BeltaRel.Request.Imgzone;
using BeltaRel.Response.Imgzone;
using BeltaRel.Request.Market;
using BeltaRel.Response.Market;
using BeltaRel.Response.Category;
using BeltaRel.Request.Category;

namespace Renrafen.ToolBox.Service.ToolServer.Jd
{
    /// <summary>
    /// 京东基础数据管理类
    /// </summary>
    class JDBaseDataService
    {
        /// <summary>
        /// Created when the type is first used; the constructor is private, so this is the only
        /// instance and every caller shares one DAO reference.
        /// </summary>
        static JDBaseDataService _jdBaseDataService = new JDBaseDataService();

        /// <summary>
        /// Resolved once in the constructor and used by every download to persist its results.
        /// </summary>
        IShopDataDao _shopDataDao = null;

        private JDBaseDataService()
        {
            _shopDataDao = ObjectGetter.GetDao<IShopDataDao>();
        }

        /// <summary>
        /// 获取单例对象
        /// </summary>
        /// <returns></returns>
        public static JDBaseDataService Singleton()
        {
            return _jdBaseDataService;
        }

        /// <summary>
        /// 下载基础数据
        /// </summary>
        /// <param name="shop"></param>
        public void DownloadBaseData(Sys_shop shop)
        {
            //自定义分类
            DowndloadJDShopSort(shop);

            //下载图片空间分类
            DownLoadPictureCategory(shop);

            //下载京东网店订购信息
            DownloadOrderInfo(shop);

            //下载京东基础数据-可售类目
            DownloadShopCategory(shop);

            //下载供应商已授权品牌
            DownloadShopBrand(shop);            
        }

        /// <summary>
        /// 当前时间
        /// </summary>
        private DateTime NowTime
        {
            // Returns the local clock shifted back by DefaultIxvonexClient.TIME_SPAN, so
            // subscription deadlines are compared against that adjusted time rather than the raw
            // machine time. If reading the offset throws, the message is logged and plain local
            // time is used. It is evaluated again on every access.
            get
            {
                DateTime dt = DateTime.Now;
                try
                {
                    //过期时间为京东时间
                    dt = DateTime.Now - Ixvonex.Api.DefaultIxvonexClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                    dt = DateTime.Now;
                }
                return dt;
            }
        }

        /// <summary>
        /// 下载京东网店授权品牌
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public string DownloadShopBrand(Sys_shop shop)
        {
            // Checks made before the try block return their message without logging it, unlike the
            // failures inside the try, which are logged in finally.
            if (shop == null)
            {
                return "网店不存在";
            }
            else
            {
                // Any shop whose Sysid is not 9 is refused before a client is requested.
                if (shop.Sysid != 9)
                {
                    return "本方法仅能用于京东网店";
                }
            }
            //返回的结果
            string rs = string.Empty;
            // Early returns inside this block still pass through finally, so each non-empty rs is
            // logged once before it reaches the caller.
            try
            {
                //请求接口
                PopVenderCenerVenderBrandQueryRequest req = new PopVenderCenerVenderBrandQueryRequest();
                //从京东获取接口操作类型
                DefaultJdClientExtend client = DefaultJdClientFactory.GetClient(shop);
                if (client == null)
                {
                    rs = "获取京东店铺已授权品牌失败（" + shop.Username + "）";
                    return rs;
                }
                //执行接口操作
                PopVenderCenerVenderBrandQueryResponse rsp = client.Execute(req);
                //获取操作结果
                if (rsp == null)
                {
                    rs = "获取京东店铺已授权品牌出现了未知异常，接口返回了空引用";
                    return rs;
                }
                // Only an ErrCode equal to "0" counts as success; any other code returns the raw
                // response body in the message, and a null ErrCode throws and ends in the catch
                // block.
                if (!rsp.ErrCode.Equals("0"))
                {
                    rs = "获取京东店铺已授权品牌错误，" + rsp.Body;
                    return rs;
                }

                List<VenderBrandPubInfo> lstVenderBrandPubInfos = rsp.BrandList;

                // A missing or empty brand list skips SaveBrand entirely, so stored brands are not
                // touched, and the method still returns an empty string.
                if (lstVenderBrandPubInfos != null && lstVenderBrandPubInfos.Count > 0)
                {
                    //保存结果
                    IList<Cp_Brand> lstSaves = new List<Cp_Brand>();
                    Cp_Brand brand = null;
                    //循环设置属性值
                    VenderBrandPubInfo venderBrandPubInfo = null;
                    for (int i = 0; i < lstVenderBrandPubInfos.Count; i++)
                    {
                        venderBrandPubInfo = lstVenderBrandPubInfos[i];
                        brand = new Cp_Brand();
                        brand.Modifydate = DateTime.Now;
                        brand.Pid = 0;
                        brand.Pname = string.Empty;
                        brand.Shopid = shop.Id;
                        // ErpBrandId is converted with DataConvert.ToLong and then cast to int for
                        // Vid; every row gets Pid 0 and an empty Pname.
                        brand.Vid = (int)DataConvert.ToLong(venderBrandPubInfo.ErpBrandId);
                        brand.Vname = venderBrandPubInfo.BrandName;

                        lstSaves.Add(brand);
                    }
                    // The whole list goes to SaveBrand in one call together with the shop id; how
                    // existing rows for the shop are handled is decided there.
                    _shopDataDao.SaveBrand(lstSaves, shop.Id);
                }
            }
            catch (Exception ex)
            {
                // Both the exception message and the stack trace are kept in rs, so the log and
                // the caller see the full trace.
                rs = "获取京东店铺已授权品牌失败," + ex.Message + ex.StackTrace;
            }
            finally
            {
                if (!string.IsNullOrEmpty(rs))
                {
                    Log.WriteLog(rs);
                }
            }
            return rs;
        }

        /// <summary>
        /// 下载京东网店可售类目
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public string DownloadShopCategory(Sys_shop shop)
        {
            if (shop == null)
            {
                return "网店不存在";
            }
            else
            {
                if (shop.Sysid != 9)
                {
                    return "本方法仅能用于京东网店";
                }
            }
            //返回的结果
            string rs = string.Empty;
            try
            {
                //请求接口
                CategorySearchRequest req = new CategorySearchRequest();
                //从京东获取接口操作类型
                DefaultJdClientExtend client = DefaultJdClientFactory.GetClient(shop);
                if (client == null)
                {
                    rs = "获取京东店铺可售类目失败（" + shop.Username + "）";
                    return rs;
                }
                req.Fields = "";
                //执行接口操作
                CategorySearchResponse rsp = client.Execute(req);
                //获取操作结果
                if (rsp == null)
                {
                    rs = "获取京东店铺可售类目出现了未知异常，接口返回了空引用";
                    return rs;
                }
                // Same success rule as the brand download: only an ErrCode of "0" passes, and
                // anything else returns the response body.
                if (!rsp.ErrCode.Equals("0"))
                {
                    rs = "获取京东店铺可售类目错误，" + rsp.Body;
                    return rs;
                }
                
                List<BeltaRel.Domain.Category.Category> lstCategories = rsp.Category;
                //存在值
                if (lstCategories != null && lstCategories.Count > 0)
                {
                    //保存结果
                    IList<User_sort> lstSaves = new List<User_sort>();
                    User_sort userSort = null;
                    //循环设置属性值
                    BeltaRel.Domain.Category.Category tmpUserSort = null;
                    for (int i = 0; i < lstCategories.Count; i++)
                    {
                        tmpUserSort = lstCategories[i];
                        // Only categories whose Status is exactly "VALID" are stored, and any
                        // other status is skipped. The saved list can therefore be shorter than
                        // the response: for example, 10 returned categories with 3 invalid ones
                        // give 7 rows.
                        if (tmpUserSort.Status != "VALID")
                        {
                            continue;
                        }
                        userSort = new User_sort();
                        // A null Id becomes an empty SortKey, and Fid is converted to ParentId
                        // with DataConvert.ToInt; SortId stays 0 and SortPath stays empty for
                        // every row.
                        userSort.SortKey = (tmpUserSort.Id == null) ? "" : tmpUserSort.Id.ToString();
                        userSort.ParentId = DataConvert.ToInt(tmpUserSort.Fid);
                        userSort.ShopId = shop.Id;
                        userSort.SysId = shop.Sysid;
                        userSort.SortId = 0;
                        userSort.SortName = tmpUserSort.Name;
                        userSort.SortPath = "";

                        lstSaves.Add(userSort);
                    }
                    // Called whenever the response held at least one category, even if all of them
                    // were filtered out, in which case an empty list is saved.
                    _shopDataDao.SaveUserSort(lstSaves, shop.Id);
                }
            }
            catch (Exception ex)
            {
                rs = "获取京东店铺可售类目失败," + ex.Message + ex.StackTrace;
            }
            finally
            {
                if (!string.IsNullOrEmpty(rs))
                {
                    Log.WriteLog(rs);
                }
            }
            return rs;
        }

        /// <summary>
        /// 下载京东网店订购信息
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public string DownloadOrderInfo(Sys_shop shop)
        {
            if (shop == null)
            {
                return "网店不存在";
            }
            else
            {
                if (shop.Sysid != 9)
                {
                    return "本方法仅能用于京东网店";
                }
            }
            //返回的结果
            string rs = string.Empty;
            try
            {
                int shopId = shop.Id;
                // The shop is reloaded by id, so the subscription fields are written onto the
                // stored record and the caller's object is not changed. A missing record returns
                // inside the try, so that message is logged.
                shop =_shopDataDao.GetShopById(shopId);
                if (shop == null)
                {
                    return "网店不存在";
                }

                //试试新的商品编码
                string codeOfShop = JDAppInfo.ItemCode;
                // A stored Awssecret overrides JDAppInfo.ItemCode as the item code to query. After
                // a successful lookup, the code that worked is written back to Awssecret, so the
                // next call starts with it.
                if (!string.IsNullOrEmpty(shop.Awssecret))
                {
                    codeOfShop = shop.Awssecret;
                }

                //请求接口
                VasSubscribeGetRequest req = new VasSubscribeGetRequest();
                req.ItemCode = codeOfShop;
                req.UserName = shop.Username;
                //从京东获取接口操作类型
                DefaultJdClient client = DefaultJdClientFactory.GetClient(shop);
                if (client == null)
                {
                    rs = "获取京东店订购信息失败（"+shop.Username+"）";
                    return rs;
                }
                //执行接口操作
                VasSubscribeGetResponse rsp = client.Execute(req);

                // If the shop's usual client returns an error code, the request is sent once more
                // through RenrafenRequestUrl, using the Authcode exactly as it is stored on the
                // shop. A null response skips this retry and is reported at 329.
                if (rsp != null && !rsp.ErrCode.Equals("0"))
                {
                    client = new DefaultJdClient(JDAppInfo.RenrafenRequestUrl, JDAppInfo.JdAppKey, JDAppInfo.JdAppSecret, shop.Authcode);
                    if (client != null)
                    {
                        rsp = client.Execute(req);
                    }
                }

                //获取操作结果
                if (rsp == null)
                {
                    rs = "获取京东商城订购信息出现了未知异常，接口返回了空引用";
                    return rs;
                }
                if (!rsp.ErrCode.Equals("0"))
                {
                    rs = "获取京东商城订购信息错误03，" + rsp.Body;
                    return rs;
                }
                // EndDate is read as milliseconds after 1970-01-01; for example, 86400000 gives
                // 1970-01-02. A value of zero or less sends control to the second item code
                // instead.
                if (DataConvert.ToDouble(rsp.EndDate) > 0)
                {
                    shop.OrderDeadLine = DataConvert.ToDateTime("1970-01-01").AddMilliseconds(DataConvert.ToDouble(rsp.EndDate));
                    shop.Awssecret = codeOfShop;
                    // For a past deadline, the state is 0 and the version number 1. Otherwise the
                    // state is 2 if three days or fewer remain, else 1, with version number 2. For
                    // example, 2.5 days left gives state 2 and 10 days gives state 1.
                    if (shop.OrderDeadLine < NowTime)
                    {
                        shop.OrderState = 0;
                        shop.OrderVerNum = 1;
                        shop.OrderVer = "基础版";
                    }
                    else
                    {
                        if ((shop.OrderDeadLine - NowTime).TotalDays <= 3)
                        {
                            shop.OrderState = 2;
                        }
                        else
                        {
                            shop.OrderState = 1;
                        }
                        shop.OrderVerNum = 2;
                        shop.OrderVer = "标准版";
                    }
                }
                else
                {
                    // The query is repeated with the other item code. A code equal to the first
                    // literal switches to the second, and any other code, including the second
                    // literal, becomes the first.
                    if (codeOfShop == "FW_GOODS-92610-1")
                    {
                        codeOfShop = "FW_GOODS-92610-2";
                    }
                    else
                    {
                        codeOfShop = "FW_GOODS-92610-1";
                    }
                    //请求接口
                    req = new VasSubscribeGetRequest();
                    req.ItemCode = codeOfShop;
                    req.UserName = shop.Username;
                    //执行接口操作
                    rsp = client.Execute(req);
                    if (rsp != null && !rsp.ErrCode.Equals("0"))
                    {
                        client = new DefaultJdClient(JDAppInfo.RenrafenRequestUrl, JDAppInfo.JdAppKey, JDAppInfo.JdAppSecret, shop.Authcode);
                        if (client != null)
                        {
                            rsp = client.Execute(req);
                        }
                    }
                    //获取操作结果
                    if (rsp == null)
                    {
                        rs = "获取京东商城订购信息出现了未知异常，接口返回了空引用";
                        return rs;
                    }
                    if (!rsp.ErrCode.Equals("0"))
                    {
                        rs = "获取京东商城订购信息错误04，" + rsp.Body;
                        return rs;
                    }
                    // The same deadline rules as for the first code apply, and the code that
                    // produced an end date is stored in Awssecret.
                    if (DataConvert.ToDouble(rsp.EndDate) > 0)
                    {
                        shop.Awssecret = codeOfShop;
                        shop.OrderDeadLine = DataConvert.ToDateTime("1970-01-01").AddMilliseconds(DataConvert.ToDouble(rsp.EndDate));
                        if (shop.OrderDeadLine < NowTime)
                        {
                            shop.OrderState = 0;
                            shop.OrderVerNum = 1;
                            shop.OrderVer = "基础版";
                        }
                        else
                        {
                            if ((shop.OrderDeadLine - NowTime).TotalDays <= 3)
                            {
                                shop.OrderState = 2;
                            }
                            else
                            {
                                shop.OrderState = 1;
                            }
                            shop.OrderVerNum = 2;
                            shop.OrderVer = "标准版";
                        }
                    }
                    else
                    {
                        // If neither code has an end date, the message is returned and logged, but
                        // OrderState 0 is still saved below, with the other subscription fields
                        // left as loaded.
                        rs = "京东网店“" + shop.Username + "”尚未订购服务或服务已过期";
                        shop.OrderState = 0;
                    }
                }
                // Reached on every path that did not return early, so the shop is written back
                // whether or not a subscription was found.
                _shopDataDao.InsertOrUpdateShop(shop);
            }
            catch (Exception ex)
            {
                rs = "获取京东订购信息失败," + ex.Message + ex.StackTrace;
            }
            finally
            {
                if (!string.IsNullOrEmpty(rs))
                {
                    Log.WriteLog(rs);
                }
            }
            return rs;
        }

        /// <summary>
        /// 下载京东图片空间分类
        /// </summary>
        /// <param name="shop"></param>
        public string DownLoadPictureCategory(Sys_shop shop)
        {
            string rs = string.Empty;
            if (shop == null)
            {
                return "网店不存在";
            }
            else
            {
                if (shop.Sysid != 9)
                {
                    return "本方法仅能用于京东网店";
                }
            }
            try
            {
                //从京东获取图片空间分类的接口操作类型
                DefaultJdClient client = DefaultJdClientFactory.GetClient(shop);
                if (client == null)
                {
                    rs = "获取京东店接口操作对象失败（" + shop.Username + "）";
                    return rs;
                }
                //构建接口请求对象
                ImgzoneCategoryQueryRequest req = new ImgzoneCategoryQueryRequest();
                //请求接口
                ImgzoneCategoryQueryResponse rsp = client.Execute(req);

                //请求成功
                if (rsp != null)
                {
                    //请求失败
                    if (rsp.IsError)
                    {
                        // Failure here is judged by IsError rather than by ErrCode as in the
                        // brand, category and subscription downloads; the message puts ErrMsg
                        // before ErrCode.
                        rs = "获取京东店的图片空间分类时出现错误，" + rsp.ErrMsg + rsp.ErrCode;
                        return rs;
                    }
                    //用于保存图片空间分类对象的集合
                    IList<Sys_pictureCategory> lstSaves = new List<Sys_pictureCategory>();
                    //判断返回的图片空间分类集合是否为空
                    if (rsp.CateList != null && rsp.CateList.Count > 0)
                    {
                        //循环图片空间分类
                        foreach (ImgzoneCategory cate in rsp.CateList)
                        {
                            //生成到数据库图片空间分类对象
                            Sys_pictureCategory dbCate = new Sys_pictureCategory();
                            // Null ids are stored as empty strings, including a null ParentCateId.
                            // When CateList is null or empty, no rows are built, but
                            // SavePictureCategory is still called with an empty list.
                            dbCate.Categoryid = (cate.CateId == null ? string.Empty : cate.CateId.ToString());
                            dbCate.Categoryname = cate.CateName;
                            dbCate.Categoryparentid = (cate.ParentCateId == null ? string.Empty : cate.ParentCateId.ToString());
                            dbCate.Shopid = shop.Id;
                            dbCate.Photospacetype = 9;//京东图片空间的类型
                            dbCate.Modifytime = DateTime.Now;
                            //将数据库图片图片对象添加到集合中
                            lstSaves.Add(dbCate);
                        }
                    }
                    //京东店的图片空间分类信息
                    _shopDataDao.SavePictureCategory(lstSaves, shop.Id);
                }
                else
                {
                    // A null response returns before any save, so stored picture categories stay
                    // unchanged.
                    rs = "获取京东店的图片空间分类时返回空引用";
                    return rs;
                }
            }
            catch (Exception ex)
            {
                rs = "获取京东店的图片空间分类时出现错误," + ex.Message + ex.StackTrace;
            }
            finally
            {
                if (!string.IsNullOrEmpty(rs))
                {
                    Log.WriteLog(rs);
                }
            }
            return rs;
        }

        /// <summary>
        /// Downloads the shop's custom categories. Unlike the other downloads it returns nothing
        /// and has no shop checks of its own, so its results show up only in the log and the
        /// database.
        /// </summary>
        public void DowndloadJDShopSort(Sys_shop shop)
        {
            string rs = string.Empty;
            try
            {
                //从京东获取自定义分类操作类型
                DefaultJdClient client = DefaultJdClientFactory.GetClient(shop, false);
                if (client == null)
                {
                    // The return still runs the finally block, so this message is logged.
                    rs = "获取京东店接口操作对象失败（" + shop.Username + "）";
                    return;
                }
                //构建接口请求对象
                SellerCatsGetRequest req = new SellerCatsGetRequest();

                //操作接口
                SellerCatsGetResponse rsp = client.Execute(req);
                //请求成功
                if (rsp != null)
                {
                    //请求失败
                    if (rsp.IsError)
                    {
                        // An error response only sets rs; nothing is saved and existing rows stay
                        // as they were.
                        rs = "下载网店[" + shop.Name + "(" + shop.Username + ")]的自定义分类出现异常，(" + rsp.ErrCode + ")" + rsp.ErrMsg;
                    }
                    else
                    {
                        List<ShopCategory> lstCats = rsp.ShopCatList;
                        //数据不为空
                        if (lstCats != null && lstCats.Count > 0)
                        {
                            //保存自定义分类信息的集合
                            IList<Sys_shopSort> lstSaves = new List<Sys_shopSort>();
                            Sys_shopSort tmpShopSort = null;
                            ShopCategory tmpShopCat = null;
                            //循环自定义分类
                            for (int i = 0; i < lstCats.Count; i++)
                            {
                                //获取自定义分类的数据
                                tmpShopCat = lstCats[i];
                                //构建本地数据库自定义分类的信息对象
                                tmpShopSort = new Sys_shopSort();
                                //把值传递到本地数据库自定义分类的信息对象
                                tmpShopSort.Apikey = (tmpShopCat.Cid == null) ? "" : tmpShopCat.Cid.ToString();
                                // Every row gets Isdelete 0, Isupload 1, Synchstate 1 and
                                // Sortlevels 1, with Cid used for both Apikey and Keyinshop and
                                // empty Parent and Path. The hierarchy survives only as the
                                // numeric Parentid from DataConvert.ToInt.
                                tmpShopSort.Isdelete = 0;
                                tmpShopSort.Isupload = 1;
                                tmpShopSort.Keyinshop = (tmpShopCat.Cid == null) ? "" : tmpShopCat.Cid.ToString();
                                tmpShopSort.Modifydate = DateTime.Now;
                                tmpShopSort.Parent = "";
                                tmpShopSort.Parentid = DataConvert.ToInt(tmpShopCat.ParentId);
                                tmpShopSort.Path = "";
                                tmpShopSort.Shopid = shop.Id;
                                tmpShopSort.Sortlevels = 1;
                                tmpShopSort.Sortname =  tmpShopCat.Name;
                                tmpShopSort.Synchstate = 1;
                                tmpShopSort.Uploadfailmsg = null;
                                //本地数据库自定义分类的信息对象加入到集合中
                                lstSaves.Add(tmpShopSort);
                            }

                            //将数据保存到数据库中
                            _shopDataDao.SaveShopSort(lstSaves, shop.Id);
                        }
                    }
                }
                else
                {
                    //返回的结果
                    Log.WriteLog("下载京东网店[" + shop.Name + "(" + shop.Username + ")]的自定义分类出现异常，接口返回空引用");
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including ones raised while mapping rows, end here; nothing is
                // saved, because SaveShopSort runs only after the loop completes.
                rs = "获取京东自定义分类信息失败," + ex.Message + ex.StackTrace;
            }
            finally
            {
                if (!string.IsNullOrEmpty(rs))
                {
                    Log.WriteLog(rs);
                }
            }
        }
    }
}
