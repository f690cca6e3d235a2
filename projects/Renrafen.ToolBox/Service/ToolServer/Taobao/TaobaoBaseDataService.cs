/*
 * Pulls a shop's reference data from the Taobao/Tmall open platform and stores it locally through
 * one shop-data DAO. DownloadBaseData is the entry point and runs seven downloads in a fixed
 * order. Each download builds a TOP request, calls ExecuteWithRetry or a picture helper, maps the
 * returned items to local entities and passes the whole list to a matching Save method keyed by
 * shop id. Most steps log and swallow their own failures, so a failure inside one usually does not
 * stop the next. DownloadOrderInfo works differently: it works out the shop's subscription state,
 * version and deadline from the subscription list and writes the shop row back. The class is a
 * process-wide singleton, and every caller shares its DAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.DbEntity.Enum;
using Top.Api.Response;
using Top.Api.Domain;

namespace Renrafen.ToolBox.Service.ToolServer.Taobao
{
    /// <summary>
    /// 淘宝店铺信息服务
    /// </summary>
    internal class TaobaoBaseDataService
    {
        /// <summary>
        /// 单例对象
        /// </summary>
        private static TaobaoBaseDataService _taobaoBaseDataService = new TaobaoBaseDataService();

        /// <summary>
        /// 店铺数据接口
        /// </summary>
        private Renrafen.ToolBox.IDao.ToolServer.IShopDataDao _shopDataDao = null;

        /// <summary>
        /// 私有构造函数
        /// </summary>
        private TaobaoBaseDataService()
        {
            // The DAO is resolved once, when the static instance is created, and every later call
            // through Singleton reuses it.
            _shopDataDao = Renrafen.ToolBox.Common.ObjectGetter.GetDao<Renrafen.ToolBox.IDao.ToolServer.IShopDataDao>();
        }
        /// <summary>
        /// 类实例
        /// </summary>
        /// <returns></returns>
        public static TaobaoBaseDataService Singleton()
        {
            // Returns the instance built by the static field initializer; no lazy creation or
            // locking happens here.
            return _taobaoBaseDataService;
        }

        /// <summary>
        /// 下载店铺及销售账户基础信息
        /// </summary>
        /// <param name="shop">要下载的店铺</param>
        public void DownloadBaseData(Sys_shop shop)
        {
            int shopId = shop.Id;

            // Downloads run only when Appkey differs from both literal keys; a shop with either
            // key gets nothing fetched and its shop row is not touched. Every return value from
            // the calls below is ignored.
            if (shop.Appkey != "YOUR_TAOBAO_VIPCARD_APPKEY" && shop.Appkey != "YOUR_TAOBAO_APPKEY")
            {
                DowndloadTaobaoPictureCategory(shopId);//下载图片分类信息
                DowndloadTaobaoDeliveryTemplates(shopId);//下载运费模板
                DowndloadTaobaoShopSort(shop);//下载淘宝店铺中宝贝分类
                DownLoadAfterSaleTemplate(shopId);//下载售后服务
                DownLoadSizeMappingTemplate(shopId);//下载尺码转换规则模板
                // The brand step and the size-mapping step do work only for Tmall shops; the other
                // steps check only the platform type or nothing at all.
                DoanloadOfBrandAndSave(shop);//下载天猫品牌信息
                // Runs last and is the only step here that writes back to the shop record itself.
                DownloadOrderInfo(shop);//店铺到期信息                
            }
        }

        /// <summary>
        /// 获取店铺分类信息
        /// </summary>
        public void DowndloadTaobaoShopSort(Sys_shop shop)
        {
            try
            {
                // Shops on any other platform are skipped silently, with nothing logged or saved.
                if (shop.Sysid != (int)SysTypeEnum.Taobao)
                {
                    return;
                }
                int shopId = shop.Id;
                DefaultTopClientExtend topClient = DefaultTopClientExtendFactory.GetTopClient(shopId);//获取Api操作实例
                //根据用户名称获取
                Top.Api.Request.SellercatsListGetRequest request = new Top.Api.Request.SellercatsListGetRequest();
                // Categories are looked up by the seller's nick (shop.Username), not by shop id.
                request.Nick = shop.Username;
                SellercatsListGetResponse response = topClient.ExecuteWithRetry(request);
                if (!response.IsError)
                {
                    IList<Sys_shopSort> list = new List<Sys_shopSort>();
                    Sys_shopSort sortInfo = null;
                    List<SellerCat> sellerCats = response.SellerCats;
                    // When the response has no categories, SaveShopSort is still called with an
                    // empty list.
                    if (sellerCats.Count > 0)
                    {
                        foreach (var sellerCat in sellerCats)
                        {
                            sortInfo = new Sys_shopSort();
                            // Apikey and Keyinshop both hold the remote category id as text; for
                            // example, Cid 1234 gives "1234" in each.
                            sortInfo.Apikey = sellerCat.Cid.ToString();
                            sortInfo.Crtdate = DateTime.Now;
                            sortInfo.Isdelete = 0;
                            sortInfo.Isupload = (int)IsuploadEnum.YES;
                            sortInfo.Keyinshop = sellerCat.Cid.ToString();
                            sortInfo.Modifydate = DateTime.Now;
                            sortInfo.Parent = null;
                            // Every row is tagged with the Top level and has no Parent object,
                            // even when ParentCid is non-zero. The remote parent id is kept only
                            // in Parentid, narrowed from ParentCid by an int cast.
                            sortInfo.Parentid = (int)sellerCat.ParentCid;
                            sortInfo.Path = null;
                            sortInfo.Shopid = shopId;
                            sortInfo.Sortlevels = (int)SortLevelsEnum.Top;
                            sortInfo.Sortname = sellerCat.Name;
                            // Rows built from the remote response are stored as already
                            // synchronized and uploaded, with no upload failure message.
                            sortInfo.Synchstate = (int)SynchstateEnum.Synchronized;
                            sortInfo.Uploadfailmsg = null;
                            list.Add(sortInfo);
                        }
                    }
                    // The whole list for the shop goes over in one call; no per-item save happens
                    // here.
                    _shopDataDao.SaveShopSort(list, shopId);
                }
                else
                {
                    // Only the platform's sub-error message is logged, and no save call is made on
                    // this path.
                    Renrafen.CommonUtil.Log.WriteLog("获取淘宝店铺分类失败，" + response.SubErrMsg);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the client factory, the request or the save is logged and
                // swallowed, so DownloadBaseData goes on to the next step.
                Renrafen.CommonUtil.Log.WriteLog("获取淘宝店铺分类出现异常", ex);
            }
        }

        /// <summary>
        /// 下载淘宝运费模板信息
        /// </summary>
        /// <param name="shopId"></param>
        public void DowndloadTaobaoDeliveryTemplates(int shopId)
        {
            try
            {
                DefaultTopClientExtend topClient = DefaultTopClientExtendFactory.GetTopClient(shopId);
                Top.Api.Request.DeliveryTemplatesGetRequest request = new Top.Api.Request.DeliveryTemplatesGetRequest();
                request.Fields = "template_id,template_name";//必须这样写，否则返回的参数少
                DeliveryTemplatesGetResponse response = topClient.ExecuteWithRetry<DeliveryTemplatesGetResponse>(request);
                if (!response.IsError)
                {
                    IList<Sys_shopShip> list = new List<Sys_shopShip>();
                    Sys_shopShip shopShipInfo = null;

                    List<DeliveryTemplate> deliveryTemplates = response.DeliveryTemplates;
                    if (deliveryTemplates.Count > 0)
                    {
                        foreach (DeliveryTemplate template in deliveryTemplates)
                        {
                            shopShipInfo = new Sys_shopShip();
                            shopShipInfo.Name = template.Name;
                            shopShipInfo.Shopid = shopId;
                            // Keys holds the template id as text (TemplateId 88 becomes "88"), and
                            // Remark takes the template's Supports value.
                            shopShipInfo.Keys = template.TemplateId.ToString();
                            shopShipInfo.Remark = template.Supports;
                            shopShipInfo.Synchstate = (int)SynchstateEnum.Synchronized;
                            shopShipInfo.Modifydate = DateTime.Now;

                            list.Add(shopShipInfo);
                        }
                    }
                    // Called even when deliveryTemplates is empty, so SaveShopShip receives an
                    // empty list for a shop with no templates.
                    _shopDataDao.SaveShopShip(list, shopId);
                }
                else
                {
                    Renrafen.CommonUtil.Log.WriteLog("获取淘宝运费模板信息失败，" + response.SubErrMsg);
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("获取淘宝运费模板信息出现异常", ex);
            }
        }

        /// <summary>
        /// 获取图片分类信息
        /// </summary>
        /// <param name="shopId">网店ID</param>
        public void DowndloadTaobaoPictureCategory(int shopId)
        {
            try
            {
                Top.Api.Request.PictureCategoryGetRequest request = new Top.Api.Request.PictureCategoryGetRequest();
                // Unlike the other downloads, this one does not build a client itself; the Picture
                // helper takes the shop id and makes the call.
                Top.Api.Response.PictureCategoryGetResponse response = Renrafen.ToolBox.Tool.ToolServer.Taobao.Picture.GetPictureCategory(request, shopId);
                if (!response.IsError)
                {
                    IList<Sys_pictureCategory> list = new List<Sys_pictureCategory>();
                    Sys_pictureCategory info = null;
                    List<PictureCategory> pictureCategories = response.PictureCategories;
                    if (pictureCategories.Count > 0)
                    {
                        foreach (PictureCategory pict in pictureCategories)
                        {
                            info = new Sys_pictureCategory();
                            info.Categoryid = pict.PictureCategoryId.ToString();
                            info.Categoryname = pict.PictureCategoryName;
                            // Both the category id and the parent id are stored as strings through
                            // ToString.
                            info.Categoryparentid = pict.ParentId.ToString();
                            info.Shopid = shopId;
                            // Every category fetched here is tagged with the Img picture type.
                            info.Photospacetype = (int)PictureTypeEnum.Img;
                            list.Add(info);
                        }
                    }
                    // Like the other savers, this one receives the full list, which may be empty.
                    _shopDataDao.SavePictureCategory(list, shopId);
                }
                else
                {
                    Renrafen.CommonUtil.Log.WriteLog("获取淘宝图片分类信息" + response.SubErrMsg);
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("获取淘宝图片分类信息时出现异常", ex);
            }
        }
        


        /// <summary>
        /// Downloads the brands the Tmall seller is authorized for and saves them. Returns true
        /// when the call succeeds, including when SellerAuthorize is null and nothing is saved.
        /// Returns false on a null shop, a non-Tmall shop, a missing client, an API error or a
        /// caught exception.
        /// </summary>
        public bool DoanloadOfBrandAndSave(Sys_shop shop)
        {
            if (shop == null)
            {
                return false;
            }
            // Istmall must be positive; zero or a negative value means the shop is not treated as
            // Tmall here.
            if (shop.Istmall <= 0)
            {
                return false;
            }

            int shopId = shop.Id;            
            DefaultTopClientExtend topClient = DefaultTopClientExtendFactory.GetTopClient(shopId);///获取Api操作实例            
            // A null client is logged and reported as false; nothing is saved.
            if (topClient == null)
            {
                Renrafen.CommonUtil.Log.WriteLog("无法获取API信息");
                return false;
            }
            //根据用户名称获取
            var request = new Top.Api.Request.ItemcatsAuthorizeGetRequest();
            // Fields asks for the brand's value id, name, property id and property name, which map
            // to Vid, Vname, Pid and Pname below.
            request.Fields = "brand.vid, brand.name,brand.pid,brand.prop_name";
            try
            {
                Top.Api.Response.ItemcatsAuthorizeGetResponse response = null;
                response = topClient.ExecuteWithRetry(request);
                if (!response.IsError)
                {
                    try
                    {
                        // With no authorization block, the method returns true without calling
                        // SaveBrand. When the block exists but holds no brands, SaveBrand gets an
                        // empty list.
                        if (response.SellerAuthorize != null)
                        {
                            IList<Cp_Brand> items = new List<Cp_Brand>();
                            Cp_Brand item = null;
                            if (response.SellerAuthorize.Brands != null && response.SellerAuthorize.Brands.Count > 0)
                            {
                                foreach (Brand brand in response.SellerAuthorize.Brands)
                                {
                                    item = new Cp_Brand();
                                    item.Modifydate = DateTime.Now;
                                    // Pid and Pname describe the brand property, while Vid and
                                    // Vname describe the brand value: brand.Name goes to Vname and
                                    // brand.PropName goes to Pname.
                                    item.Pid = brand.Pid;
                                    item.Pname = brand.PropName;
                                    item.Shopid = shopId;
                                    item.Vid = brand.Vid;
                                    item.Vname = brand.Name;
                                    items.Add(item);
                                }
                            }
                            _shopDataDao.SaveBrand(items, shopId);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Save failures are caught apart from request failures and logged with the
                        // full exception text; both paths return false.
                        Renrafen.CommonUtil.Log.WriteLog("保存天猫卖家品牌信息失败" + ex);
                        return false;
                    }
                }
                else
                {
                    Renrafen.CommonUtil.Log.WriteLog("获取天猫卖家品牌信息失败" + response.SubErrMsg);
                    return false;
                }
            }
            catch (Exception ex)
            {
                // Only the exception message is logged here, without the stack trace.
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取淘宝时间
        /// </summary>
        private DateTime GetTaobaoTime()
        {
            //针对配置出错时处理
            DateTime dt = DateTime.Now;
            try
            {
                // Subtracts Ixvonex.Api.DefaultIxvonexClient.TIME_SPAN from the local clock. For
                // example, a TIME_SPAN of 30 seconds gives local time minus 30 seconds. If reading
                // it throws, local time is used unchanged.
                dt = DateTime.Now - Ixvonex.Api.DefaultIxvonexClient.TIME_SPAN;
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                dt = DateTime.Now;
            }
            return dt;
        }

        /// <summary>
        /// 下载订购信息包括分销和天猫
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public bool DownloadOrderInfo(Sys_shop shop)
        {
            // Only Taobao and TaobaoVipCard shops are handled; any other platform, or a null shop,
            // returns false without a call.
            if (shop == null || (shop.Sysid != (int)SysTypeEnum.Taobao && shop.Sysid != (int)SysTypeEnum.TaobaoVipCard))
            {
                return false;
            }
            try
            {
                int shopId = shop.Id;
                // The passed shop is replaced with a fresh copy from the DAO, so the fields
                // written back below start from stored values, not from the caller's object.
                shop = _shopDataDao.GetShopById(shopId);
                DefaultTopClientExtend topClient = DefaultTopClientExtendFactory.GetTopClient(shopId);//获取Api操作实例
                if (topClient == null)
                {
                    throw new Exception("未能获取到网店" + shopId + "的操作对象");
                }
                string nick = shop.Username;
                var request = new Top.Api.Request.VasSubscribeGetRequest();
                // The article code is looked up from the shop's Appkey, so which subscription is
                // queried depends on the shop's app key.
                request.ArticleCode = Renrafen.ToolBox.Service.Cache.TaobaoAppInfo.GetArticleCode(shop.Appkey);
                request.Nick = nick;
                VasSubscribeGetResponse response = topClient.ExecuteWithRetry<VasSubscribeGetResponse>(request);
                if (response.IsError)
                {
                    // An error response can still carry a subscription in its raw body. When both
                    // a deadline tag and an item code tag are present, the first value of each
                    // becomes a one-item subscription list, and processing continues as if the
                    // call had succeeded.
                    if (response.Body.Contains("<deadline>") && response.Body.Contains("<item_code>"))
                    {
                        List<ArticleUserSubscribe> subList = new List<ArticleUserSubscribe>();
                        string deadline = GetReponse("<deadline>", "</deadline>", response.Body);
                        string itemCode = GetReponse("<item_code>", "</item_code>", response.Body);
                        if (!string.IsNullOrEmpty(deadline) && !string.IsNullOrEmpty(itemCode))
                        {
                            ArticleUserSubscribe sub = new ArticleUserSubscribe();
                            sub.Deadline = deadline;
                            sub.ItemCode = itemCode;
                            subList.Add(sub);
                            response.ArticleUserSubscribes = subList;
                        }
                        else
                        {
                            // Tags that are present but empty, such as "<deadline></deadline>",
                            // end up here and return false without changing the shop.
                            Renrafen.CommonUtil.Log.WriteLog("获取网店" + nick + "订购信息时出现错误：" + response.Body);
                            return false;
                        }
                    }
                    else
                    {
                        Renrafen.CommonUtil.Log.WriteLog("获取网店" + nick + "订购信息时出现错误：" + response.Body);
                        return false;
                    }
                }
                if (response.ArticleUserSubscribes == null || !(response.ArticleUserSubscribes.Count > 0))
                {
                    // With no subscriptions, the shop is marked NotOrder and saved, but OrderVer,
                    // OrderVerNum and OrderDeadLine are left alone; the method still returns
                    // false.
                    shop.OrderState = (int)Renrafen_OrderState.NotOrder;//0尚未订购
                    
                    _shopDataDao.InsertOrUpdateShop(shop);
                    Renrafen.CommonUtil.Log.WriteLog("网店" + nick + "尚未订购易掌柜或订购已过期：" + response.Body);
                    return false;
                }
                // GetOrderVer fills num and orderName through ref, and both carry over between
                // iterations. The values left after the loop come from the last subscription that
                // was still active, possibly rewritten by the trial rule. maxDate starts at
                // DateTime.MinValue, so any later deadline replaces it.
                int num = 0;
                string orderName = string.Empty;
                DateTime maxDate = default(DateTime);
                DateTime tmpDate = default(DateTime);
                //获取系统时间
                DateTime serverTime = DateTime.Now;
                try
                {
                    // GetTaobaoTime already catches its own exceptions, so this catch is a second
                    // fallback to local time.
                    serverTime = GetTaobaoTime();
                }
                catch (Exception ex)
                {
                    Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                    serverTime = DateTime.Now;
                }
                for (int i = 0; i < response.ArticleUserSubscribes.Count; i++)
                {
                    // DataConvert.ToDateTime turns each deadline string into a date; the latest
                    // date across all entries becomes maxDate.
                    tmpDate = Renrafen.CommonUtil.DataConvert.ToDateTime(response.ArticleUserSubscribes[i].Deadline);
                    if (tmpDate > maxDate)
                    {
                        maxDate = tmpDate;
                    }
                    // Only subscriptions whose deadline is at or after serverTime update orderName
                    // and num; expired ones count toward maxDate only.
                    if (tmpDate >= serverTime)
                    {
                        Renrafen.ToolBox.Service.Cache.TaobaoAppInfo.GetOrderVer(response.ArticleUserSubscribes[i].ItemCode,
                                                                                ref orderName,
                                                                                ref num);
                    }
                    // Trial rule: the name becomes the trial literal with the Trial number when
                    // three things hold. The current name is the standard-edition literal, this
                    // entry's deadline is less than 7 days after serverTime, and the stored shop
                    // version is empty or already trial. For example, an active standard entry
                    // ending in 5 days on a shop with no stored version is recorded as trial,
                    // while one ending in 30 days stays standard. The rule reads the running
                    // orderName, so it can also fire on an expired entry after an earlier entry
                    // set the standard name.
                    if (orderName == "标准版" &&
                        serverTime.AddDays(7) > tmpDate &&
                        (string.IsNullOrEmpty(shop.OrderVer) || shop.OrderVer == "试用版"))
                    {
                        orderName = "试用版";
                        num = (int)Renrafen_OrderVersion.Trial;
                    }
                }
                // Expired case: the state becomes NotOrder and OrderDeadLine keeps its stored
                // value. The version fields change only when the computed num is at least the
                // stored OrderVerNum, so a lapsed subscription never lowers the recorded version
                // number.
                if (maxDate < serverTime)//过期
                {
                    shop.OrderState = (int)Renrafen_OrderState.NotOrder;
                    if (num >= shop.OrderVerNum)
                    {
                        shop.OrderVer = orderName;
                        shop.OrderVerNum = num;
                    }
                }
                else//订购
                {
                    // Active case: three days or less remaining gives WillExpired, and more gives
                    // YesOrder. For example, maxDate 2.5 days after serverTime gives WillExpired,
                    // and 3.5 days gives YesOrder. Deadline, version name and number are always
                    // overwritten here, even when the number is lower than the stored one.
                    if ((maxDate - serverTime).TotalDays <= 3)
                    {
                        shop.OrderState = (int)Renrafen_OrderState.WillExpired;
                    }
                    else
                    {
                        shop.OrderState = (int)Renrafen_OrderState.YesOrder;//1订购了
                    }
                    shop.OrderDeadLine = maxDate;
                    shop.OrderVerNum = num;
                    shop.OrderVer = orderName;
                }
                // Reached from both branches, so the state is written back after every evaluation
                // that gets this far.
                _shopDataDao.InsertOrUpdateShop(shop);
            }
            catch (Exception ex)
            {
                // Any exception, including the one thrown for a null client, is logged by its
                // message and reported as false.
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                return false;
            }
            return true;
        }        

        /// <summary>
        /// 获取天猫的尺码模板信息
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public bool DownLoadSizeMappingTemplate(int shopId)
        {
            try
            {
                // The shop type comes from the DAO rather than from a parameter, so the check uses
                // the stored Sysid and Istmall.
                Sys_shop shopInfo = _shopDataDao.GetShopById(shopId);//店铺信息
                if (shopInfo == null)
                {
                    return false;
                }
                // Only Taobao-platform shops whose Istmall is not IsNotTmall go on; all others
                // return false with nothing logged.
                if (shopInfo.Sysid != (int)SysTypeEnum.Taobao || shopInfo.Istmall == (int)IstmallEnum.IsNotTmall)
                {
                    return false;
                }
                Top.Api.Request.TmallItemSizemappingTemplatesListRequest request = new Top.Api.Request.TmallItemSizemappingTemplatesListRequest();
                DefaultTopClientExtend topClient = DefaultTopClientExtendFactory.GetTopClient(shopId);//获取Api操作实例            
                if (topClient == null)
                {
                    Renrafen.CommonUtil.Log.WriteLog("无法获取API信息");
                    return false;
                }
                Top.Api.Response.TmallItemSizemappingTemplatesListResponse response = null;
                response = topClient.ExecuteWithRetry(request);
                if (!response.IsError)
                {
                    try
                    {
                        IList<Sys_sizeMappingTemplate> smtList = new List<Sys_sizeMappingTemplate>();
                        Sys_sizeMappingTemplate smt = null;
                        if (response.SizeMappingTemplates != null && response.SizeMappingTemplates.Count > 0)
                        {
                            foreach (TmallItemSizemappingTemplatesListResponse.SizeMappingTemplateDomain info in response.SizeMappingTemplates)
                            {
                                smt = new Sys_sizeMappingTemplate();
                                // Each template keeps the platform template id and name, plus the
                                // Sysid from the stored shop record.
                                smt.Template_id = info.TemplateId;
                                smt.Shopid = shopId;
                                smt.Sysid = shopInfo.Sysid;
                                smt.Template_name = info.TemplateName;
                                smt.ModifyTime = DateTime.Now;
                                smtList.Add(smt);
                            }
                        }
                        // SaveSizeMappingTemplate is called with an empty list when no templates
                        // come back.
                        _shopDataDao.SaveSizeMappingTemplate(smtList, shopId);
                    }
                    catch (Exception ex)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("保存售后服务模板失败" + ex);
                        return false;
                    }
                }
                else
                {
                    Renrafen.CommonUtil.Log.WriteLog("获取售后服务模板失败" + response.SubErrMsg);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取售后服务模板
        /// </summary>
        /// <returns></returns>
        public bool DownLoadAfterSaleTemplate(int shopId)
        {
            try
            {
                // No shop-type check is made here, so every shop that reaches this method queries
                // after-sale templates.
                Top.Api.Request.AftersaleGetRequest request = new Top.Api.Request.AftersaleGetRequest();
                DefaultTopClientExtend topClient = DefaultTopClientExtendFactory.GetTopClient(shopId);//获取Api操作实例            
                if (topClient == null)
                {
                    Renrafen.CommonUtil.Log.WriteLog("无法获取API信息");
                    return false;
                }
                Top.Api.Response.AftersaleGetResponse response = null;
                response = topClient.ExecuteWithRetry(request);
                if (!response.IsError)
                {
                    try
                    {
                        IList<Sys_ShopAfterSaleShip> afterSaleList = new List<Sys_ShopAfterSaleShip>();
                        Sys_ShopAfterSaleShip afterSaleInfo = null;
                        if (response.AfterSales != null && response.AfterSales.Count > 0)
                        {
                            foreach (AfterSale info in response.AfterSales)
                            {
                                afterSaleInfo = new Sys_ShopAfterSaleShip();
                                // Keys holds the after-sale id as text, the same way delivery
                                // templates store their id.
                                afterSaleInfo.Keys = info.AfterSaleId.ToString();
                                afterSaleInfo.Shopid = shopId;
                                afterSaleInfo.Name = info.AfterSaleName;
                                afterSaleInfo.Modifydate = DateTime.Now;
                                afterSaleList.Add(afterSaleInfo);
                            }
                        }
                        // As with the other savers, an empty result still reaches
                        // SaveShopAfterSaleShip as an empty list.
                        _shopDataDao.SaveShopAfterSaleShip(afterSaleList, shopId);
                    }
                    catch (Exception ex)
                    {
                        Renrafen.CommonUtil.Log.WriteLog("保存售后服务模板失败" + ex);
                        return false;
                    }
                }
                else
                {
                    Renrafen.CommonUtil.Log.WriteLog("获取售后服务模板失败" + response.SubErrMsg);
                    return false;
                }
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog(ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the text between the first begin marker and the next end marker in message, or
        /// an empty string when there is no match. For example, begin "&lt;item_code&gt;" and end
        /// "&lt;/item_code&gt;" on "&lt;item_code&gt;abc&lt;/item_code&gt;" give "abc".
        /// </summary>
        private string GetReponse(string begin, string end, string message)
        {
            System.Text.RegularExpressions.MatchCollection collection = GetMidValue(begin, end, message);
            if (collection.Count > 0)
            {
                return collection[0].Value;
            }
            return "";
        }
        private System.Text.RegularExpressions.MatchCollection GetMidValue(string begin, string end, string message)
        {
            System.Text.RegularExpressions.RegexOptions options = System.Text.RegularExpressions.RegexOptions.Multiline | System.Text.RegularExpressions.RegexOptions.Singleline;
            // begin and end go into the pattern as regex text. The lookbehind and lookahead keep
            // the markers out of the match, and the lazy quantifier stops at the nearest end
            // marker, so "<a>1</a><a>2</a>" yields the matches "1" and "2". Singleline together
            // with the [\s\S] class lets a value span several lines.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("(?<=(" + begin + "))[.\\s\\S]*?(?=(" + end + "))", options);
            return regex.Matches(message);
        }
    }
}
