/*
 * Pulls a shop's base data from the Ixvonex API (custom categories, album categories, subscription
 * details and delivery templates) and saves it through IShopDataDao. A single eagerly created
 * instance, reached through Singleton, holds the DAO it gets from ObjectGetter. DownloadBaseData
 * runs the four downloads in a fixed order for one Sys_shop. Each download passes the shop's
 * Authcode through RijndaelCrypt.DecryptTo, sends requests with an API client, walks the nested
 * response lists and maps entries onto Sys_shopShip, Sys_pictureCategory or Sys_shopSort rows, or
 * onto the shop's order fields. Errors caught in the try blocks are written to Log rather than
 * rethrown.
 */
using System;

using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics; 
using Ixvonex.Api.Request;
using Ixvonex.Api;
using Ixvonex.Api.Response;
using Ixvonex.Api.Domain;

using System.IO;
using System.Security.Cryptography;

using RenrafenCommonUtil;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.IDao.ToolServer;

using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.Orders;
using Renrafen.ToolBox.IDao.Sys;

namespace Renrafen.ToolBox.Business.Service.ToolServer.Ixvonex
{
    /// <summary>
    /// 阿里巴巴网站的基本资料服务层
    /// </summary>
    internal class IxvonexBaseDataService
    {
        /// <summary>
        /// Created when the type is first used; every caller of Singleton shares this instance and
        /// its DAO.
        /// </summary>
        private static IxvonexBaseDataService _ixvonexBaseDataService = new IxvonexBaseDataService();
        private IShopDataDao _shopDataDao = null;

        private IxvonexBaseDataService()
        {
            // Filled once here and used by every save and by the shop reload in DownloadOrderInfo.
            _shopDataDao = ObjectGetter.GetDao<IShopDataDao>();
        }

        public static IxvonexBaseDataService Singleton()
        {
            return _ixvonexBaseDataService;
        }


        public void DownloadBaseData(Sys_shop shop)
        {
            // Runs the downloads one after another for the same shop; the results of
            // DownLoadPictureCategory and DownloadOrderInfo are ignored, and a later step still
            // runs after an earlier one has caught and logged an error.
            DowndloadShopSort(shop);
            DownLoadPictureCategory(shop);
            // DownloadOrderInfo reloads the shop from the DAO by id, so the order fields it sets
            // are not seen on the shop object passed in here.
            DownloadOrderInfo(shop);
            DownloadShipTemplate(shop);
        }

        /// <summary>
        /// 获取阿里运费模版 
        /// </summary>
        /// <param name="shop"></param>
        public void DownloadShipTemplate(Sys_shop shop)
        {
            // Collects any error text; the finally block logs it once, whichever path leaves the
            // try.
            string msg = string.Empty;
            if (shop == null)
            {
                return;
            }
            // Only shops whose Sysid is 7 are handled; any other value returns without logging.
            if (shop.Sysid != 7)
            {
                return;
            }

            try
            {
                if (string.IsNullOrEmpty(shop.Authcode))
                {
                    return;
                }
                // The decrypted Authcode serves as the access token both for building the client
                // and for each Execute call.
                string accesstoken = RijndaelCrypt.DecryptTo(shop.Authcode);
                DefaultIxvonexClientExtend client = DefaultIxvonexClientFactory.GetClient(accesstoken, true, shop);

                DeliveryTemplateListRequest req = new DeliveryTemplateListRequest();
                // A single request with no paging fields set; the templates this one call returns
                // are all that get saved.
                DeliveryTemplateListResponse rsp = client.Execute<DeliveryTemplateListResponse>(req, accesstoken);

                if (rsp != null)
                {
                    if (rsp.IsError)
                    {
                        msg = "获取阿里店的相册分类时出现错误";
                        if (rsp.Status != null)
                        {
                            msg += "，" + rsp.Status.Message + rsp.Status.Code;
                        }
                    }
                    else
                    {
                        if (rsp.Responses != null && rsp.Responses.Count > 0)
                        {
                            IList<Sys_shopShip> shipList = new List<Sys_shopShip>();
                            for (int m = 0; m < rsp.Responses.Count; m++)
                            {
                                // A sub-response is used only when its Result reports Success and
                                // holds items; failed sub-responses are skipped without a message,
                                // so one bad entry does not drop the others.
                                if (rsp.Responses[m].Result != null && rsp.Responses[m].Result.Success)
                                {
                                    if (rsp.Responses[m].Result.Result != null && rsp.Responses[m].Result.Result.Count > 0)
                                    {
                                        Sys_shopShip ship = null;
                                        foreach (DeliveryTemplateResult item in rsp.Responses[m].Result.Result)
                                        {
                                            ship = new Sys_shopShip();
                                            ship.Name = item.TemplateName;
                                            ship.Shopid = shop.Id;
                                            // TemplateId is stored as text in Keys, e.g. an id of
                                            // 1234 becomes "1234".
                                            ship.Keys = item.TemplateId.ToString();
                                            ship.Remark = string.Empty;
                                            ship.Synchstate = 1;
                                            ship.Modifydate = DateTime.Now;
                                            shipList.Add(ship);
                                        }
                                    }
                                }
                            }
                            // Saves only when at least one template was mapped, so an empty reply
                            // makes no DAO call.
                            if (shipList != null && shipList.Count > 0)
                            {
                                this._shopDataDao.SaveShopShip(shipList, shop.Id);
                            }
                        }
                    }
                }
                else
                {
                    msg = "获取阿里店的运费模版列表时返回空引用";
                }
            }
            catch (Exception ex)
            {
                // The exception message and stack trace are joined without a separator into the
                // logged text.
                msg = "获取阿里店的运费模版列表时出现错误," + ex.Message + ex.StackTrace;
            }
            finally
            {
                if (!string.IsNullOrEmpty(msg))
                {
                    Log.WriteLog(msg);
                }
            }
            return;
        }

        /// <summary>
        /// 下载阿里店的相册分类，相当于我们系统的图片空间概念
        /// </summary>
        /// <param name="shop"></param>
        public string DownLoadPictureCategory(Sys_shop shop)
        {
            // Returns an empty string on success and the error text otherwise; the null-shop and
            // Sysid checks return before the try, so those two messages reach the caller but are
            // not logged.
            string msg = string.Empty;
            if (shop == null)
            {
                return "网店不存在";
            }
            if (shop.Sysid != 7)
            {
                return "本方法仅能用于阿里巴巴网店";
            }

            try
            {
                if (string.IsNullOrEmpty(shop.Authcode))
                {
                    // A shop with no stored Authcode returns an empty string, the same as success,
                    // and nothing is logged.
                    return string.Empty;
                }
                string accesstoken = RijndaelCrypt.DecryptTo(shop.Authcode);
                DefaultIxvonexClientExtend client = DefaultIxvonexClientFactory.GetClient(accesstoken, true, shop);

                if (client == null)
                {
                    msg = "获取阿里巴巴店接口操作对象失败（" + shop.Username + "）";
                    return string.Empty;
                }
                IList<Sys_pictureCategory> pictureCategoryList = new List<Sys_pictureCategory>();

                #region 系统相册 MY=系统相册(大家随便上不要用)

                // Two requests share this client and token, album type MY and then CUSTOM, and
                // both add to pictureCategoryList so their rows are saved together.
                IbankAlbumListRequest rsq = new IbankAlbumListRequest();
                rsq.AlbumType = "MY";
                rsq.PageNo = 1;
                // Only page 1 is requested, with a page size of 20; no further pages are fetched.
                rsq.PageSize = 20;
                IbankAlbumListResponse rsp = client.Execute<IbankAlbumListResponse>(rsq, accesstoken);

                if (rsp != null)
                {
                    if (rsp.IsError)
                    {
                        msg = "获取阿里店的图片空间分类时出现错误";
                        if (rsp.Status != null)
                        {
                            msg += "，" + rsp.Status.Message + rsp.Status.Code;
                        }
                        // Returning here skips the CUSTOM request and the save, so no categories
                        // are stored; the finally block still logs msg.
                        return msg;
                    }
                    if (rsp.Responses != null && rsp.Responses.Count > 0)
                    {
                        for (int m = 0; m < rsp.Responses.Count; m++)
                        {
                            if (rsp.Responses[m] != null)
                            {
                                if (rsp.Responses[m].Result != null)
                                {
                                    if (rsp.Responses[m].Result.Result != null)
                                    {
                                        // Each level is null-checked because any sub-response may
                                        // be partial; only entries whose inner Result reports
                                        // Success contribute rows.
                                        if (rsp.Responses[m].Result.Result.Success)
                                        {
                                            if (rsp.Responses[m].Result.Result.ToReturn != null && rsp.Responses[m].Result.Result.ToReturn.Count > 0)
                                            {
                                                foreach (Ibank item in rsp.Responses[m].Result.Result.ToReturn)
                                                {
                                                    Sys_pictureCategory pictureCategory = new Sys_pictureCategory();
                                                    // The album Id becomes Categoryid as text and
                                                    // Categoryparentid is empty, so every album is
                                                    // stored flat with no parent.
                                                    pictureCategory.Categoryid = item.Id.ToString();
                                                    pictureCategory.Categoryname = item.Name;
                                                    pictureCategory.Categoryparentid = "";
                                                    pictureCategory.Shopid = shop.Id;
                                                    // Both album types get Photospacetype 7, so rows
                                                    // from MY and CUSTOM cannot be told apart by this
                                                    // field.
                                                    pictureCategory.Photospacetype = 7;
                                                    pictureCategory.Modifytime = DateTime.Now;
                                                    pictureCategoryList.Add(pictureCategory);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    msg = "获取阿里店的图片空间分类时返回空引用";
                    return msg;
                }

                #endregion

                #region 自定义相册 CUSTOM=自定义相册，请都放在这个相册中

                rsq = new IbankAlbumListRequest();
                rsq.AlbumType = "CUSTOM";
                rsq.PageNo = 1;
                // CUSTOM asks for a page size of 500, against 20 for MY, and still reads only page
                // 1.
                rsq.PageSize = 500;
                rsp = client.Execute<IbankAlbumListResponse>(rsq, accesstoken);

                if (rsp != null)
                {
                    if (rsp.IsError)
                    {
                        msg = "获取阿里店的图片空间分类时出现错误";
                        if (rsp.Status != null)
                        {
                            msg += "，" + rsp.Status.Message + rsp.Status.Code;
                        }
                        // Failing here discards the MY albums already collected, because the save
                        // below is never reached.
                        return msg;
                    }

                    if (rsp.Responses != null && rsp.Responses.Count > 0)
                    {

                        for (int m = 0; m < rsp.Responses.Count; m++)
                        {
                            if (rsp.Responses[m] != null)
                            {
                                if (rsp.Responses[m].Result != null)
                                {
                                    if (rsp.Responses[m].Result.Result != null)
                                    {
                                        if (rsp.Responses[m].Result.Result.Success)
                                        {
                                            if (rsp.Responses[m].Result.Result.ToReturn != null && rsp.Responses[m].Result.Result.ToReturn.Count > 0)
                                            {
                                                foreach (Ibank item in rsp.Responses[m].Result.Result.ToReturn)
                                                {
                                                    Sys_pictureCategory pictureCategory = new Sys_pictureCategory();
                                                    pictureCategory.Categoryid = item.Id.ToString();
                                                    pictureCategory.Categoryname = item.Name;
                                                    pictureCategory.Categoryparentid = "";
                                                    pictureCategory.Shopid = shop.Id;
                                                    pictureCategory.Photospacetype = 7;
                                                    pictureCategory.Modifytime = DateTime.Now;
                                                    pictureCategoryList.Add(pictureCategory);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    msg = "获取阿里店的图片空间分类时返回空引用";
                    return msg;
                }

                #endregion

                if (pictureCategoryList == null || pictureCategoryList.Count < 0)
                {
                    return msg;
                }

                // One save call with the combined list from both album types, keyed by shop id.
                this._shopDataDao.SavePictureCategory(pictureCategoryList, shop.Id);
            }
            catch (Exception ex)
            {
                msg = "获取阿里店的图片空间分类时出现错误," + ex.Message + ex.StackTrace;
            }
            finally
            {
                if (!string.IsNullOrEmpty(msg))
                {
                    Log.WriteLog(msg);
                }
            }
            // Empty on success; after a caught exception this is the logged text with message and
            // stack trace.
            return msg;
        }

        /// <summary>
        /// 下载阿里的自定义类目信息
        /// </summary>
        /// <param name="shop"></param>
        public void DowndloadShopSort(Sys_shop shop)
        {
            // Errors gathered here are logged in finally; the null-response case below logs
            // directly instead.
            string msg = string.Empty;

            try
            {
                if (String.IsNullOrEmpty(shop.Authcode))
                {
                    return;
                }
                string accesstoken = RijndaelCrypt.DecryptTo(shop.Authcode);
                DefaultIxvonexClientExtend client = DefaultIxvonexClientFactory.GetClient(accesstoken, true, shop);

                if (client == null)
                {
                    msg = "获取阿里巴巴店接口操作对象失败（" + shop.Username + "）";
                    return;
                }

                CategoryGetSelfCatlistRequest rsq = new CategoryGetSelfCatlistRequest();
                // The member id sent with the request is the shop's Username.
                rsq.MemberId = shop.Username.ToString();
                CategoryGetSelfCatlistResponse rsp = client.Execute<CategoryGetSelfCatlistResponse>(rsq, accesstoken);

                if (rsp != null)
                {
                    if (rsp.IsError)
                    {
                        msg = "下载阿里网店[" + shop.Name + "(" + shop.Username + ")]的自定义分类出现异常";
                        if (rsp.Status != null)
                        {
                            msg += "，(" + rsp.Status.Code + ")" + rsp.Status.Message;
                        }
                    }
                    else
                    {
                        if (rsp.Responses != null && rsp.Responses.Count > 0)
                        {
                            // Each SelfCatResponse with a non-empty SelfCatInfos list is mapped
                            // and saved on its own, so SaveShopSort runs once for each such
                            // response.
                            foreach (SelfCatResponse result in rsp.Responses)
                            {
                                if (result.Result != null && result.Result.Result != null
                                    && result.Result.Result.SelfCatInfos != null && result.Result.Result.SelfCatInfos.Count >= 0)
                                {
                                    var list = result.Result.Result.SelfCatInfos;
                                    if (list != null && list.Count > 0)
                                    {
                                        IList<Sys_shopSort> sortInfos = new List<Sys_shopSort>();
                                        Sys_shopSort sortInfo = null;

                                        SelfCatInfo info = null;
                                        SelfCat catInfo = null;
                                        // Two-level walk: every SelfCat in each SelfCatInfo
                                        // becomes a level-1 row and is followed directly by its
                                        // children as level-2 rows, so each parent comes before
                                        // its own children in sortInfos.
                                        for (int c = 0; c < list.Count; c++)
                                        {
                                            info = list[c];
                                            if (info.SelfCats != null && info.SelfCats.Count > 0)
                                            {
                                                for (int s = 0; s < info.SelfCats.Count; s++)
                                                {
                                                    catInfo = info.SelfCats[s];
                                                    if (catInfo != null)
                                                    {
                                                        sortInfo = new Sys_shopSort();
                                                        // Apikey is left empty when the Id is 0 while
                                                        // Keyinshop still gets the text; Id 0 gives Apikey
                                                        // "" and Keyinshop "0", and Id 15 gives "15" in
                                                        // both.
                                                        sortInfo.Apikey = catInfo.Id == 0 ? "" : catInfo.Id.ToString();
                                                        sortInfo.Isdelete = 0;
                                                        sortInfo.Isupload = 1;
                                                        sortInfo.Keyinshop = catInfo.Id.ToString();
                                                        sortInfo.Modifydate = DateTime.Now;
                                                        sortInfo.Parent = "";
                                                        // Top-level rows take Parentid from the category's
                                                        // own Pid through DataConvert.ToInt, with Parent and
                                                        // Path left empty.
                                                        sortInfo.Parentid = DataConvert.ToInt(catInfo.Pid);
                                                        sortInfo.Path = "";
                                                        sortInfo.Shopid = shop.Id;
                                                        sortInfo.Sortlevels = 1;
                                                        sortInfo.Sortname = catInfo.Name;
                                                        sortInfo.Synchstate = 1;
                                                        sortInfo.Uploadfailmsg = null;
                                                        sortInfos.Add(sortInfo);

                                                        //阿里有二级分类
                                                        if (catInfo.Children != null && catInfo.Children.Count > 0)
                                                        {
                                                            SelfCat childCat = null;
                                                            // Only this one nested level is read; any Children
                                                            // of a child category are not visited.
                                                            for (int t = 0; t < catInfo.Children.Count; t++)
                                                            {
                                                                childCat = catInfo.Children[t];
                                                                if (childCat != null)
                                                                {
                                                                    sortInfo = new Sys_shopSort();
                                                                    sortInfo.Apikey = childCat.Id == 0 ? "" : childCat.Id.ToString();
                                                                    sortInfo.Isdelete = 0;
                                                                    sortInfo.Isupload = 1;
                                                                    sortInfo.Keyinshop = childCat.Id.ToString();
                                                                    sortInfo.Modifydate = DateTime.Now;
                                                                    // A child stores its parent's Name as both Parent
                                                                    // and Path and the parent's Id as Parentid; a child
                                                                    // under Id 8 named Clothing gets Parentid 8, Path
                                                                    // "Clothing" and Sortlevels 2.
                                                                    sortInfo.Parent = catInfo.Name;
                                                                    sortInfo.Parentid = DataConvert.ToInt(catInfo.Id);
                                                                    sortInfo.Path = catInfo.Name;
                                                                    sortInfo.Shopid = shop.Id;
                                                                    sortInfo.Sortlevels = 2;
                                                                    sortInfo.Sortname = childCat.Name;
                                                                    sortInfo.Synchstate = 1;
                                                                    sortInfo.Uploadfailmsg = null;
                                                                    sortInfos.Add(sortInfo);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        this._shopDataDao.SaveShopSort(sortInfos, shop.Id);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A null reply is logged here rather than through msg; the return below then
                    // runs the finally block with msg empty.
                    Log.WriteLog("下载阿里网店[" + shop.Name + "(" + shop.Username + ")]的自定义分类出现异常，接口返回空引用");
                }
                return;
            }
            catch (Exception ex)
            {
                msg = "获取阿里自定义分类信息失败," + ex.Message + ex.StackTrace;
            }
            finally
            {
                if (!string.IsNullOrEmpty(msg))
                {
                    Log.WriteLog(msg);
                }
            }
            return;
        }
         

        /// <summary>
        /// 获取阿里巴巴网店应用的授权信息
        /// </summary>
        /// <param name="shop"></param>
        /// <param name="memberId"></param>
        /// <param name="authCode"></param>
        /// <param name="endTime"></param>
        /// <param name="isError"></param>
        /// <returns></returns>
        private bool GetNewOrderInfo(Sys_shop shop, string memberId, string authCode, DateTime endTime, out bool isError)
        {
            // Returns true when a subscription item with BizStatus B, S or P is found and copied
            // onto shop. isError tells the caller whether to stop searching: it is true for a
            // missing reply, status or response list and for a Result that is null or carries an
            // ErrorCode, and false when the reply holds no items. After a caught exception it
            // keeps whatever value it had already reached.
            isError = false;
            try
            {
                // Builds a plain DefaultIxvonexClient from the request URL and the shop's app key
                // and secret rather than using the factory; authCode is supplied per call.
                DefaultIxvonexClient client = new DefaultIxvonexClient(IxvonexAppInfo.RequestUrl, IxvonexAppInfo.GetAliAppKey(shop),
                    IxvonexAppInfo.GetAliSeckey(shop), "YOUR_CLIENT_PASSWORD");

                if (client == null)
                {
                    isError = true;
                    Log.WriteLog("获取阿里巴巴店订购信息失败（" + memberId + "）");
                    return false;
                }
                AppExpireGetRequest req = new AppExpireGetRequest();
                req.AppKey = IxvonexAppInfo.GetAliAppKey(shop);
                // endTime is sent as GmtServiceEnd; DownloadOrderInfo changes it from one call to
                // the next.
                req.GmtServiceEnd = endTime;
                req.MemberId = memberId;
                AppExpireGetResponse rsp = client.Execute<AppExpireGetResponse>(req, authCode);
                if (rsp == null)
                {
                    isError = true;
                    Log.WriteLog("获取阿里巴巴订购信息出现了未知异常，接口返回了空引用");
                    return false;
                }
                if (rsp.Status == null)
                {
                    isError = true;
                    Log.WriteLog("获取阿里巴巴订购信息出现了未知异常，接口返回了空状态");
                    return false;
                }
                // The status code must be exactly the string "200"; any other code logs the raw
                // Body and makes the caller stop.
                if (!rsp.Status.Code.Equals("200"))
                {
                    isError = true;
                    Log.WriteLog("获取阿里巴巴订购信息错误，" + rsp.Body);
                    return false;
                }
                if (rsp.Responses == null || rsp.Responses.Count <= 0)
                {
                    isError = true;
                    Log.WriteLog("获取阿里巴巴订购信息出现了未知异常，响应对象为空");
                    return false;
                }
                // A response with no Result or with an ErrorCode sets isError and moves on to the
                // next response. The first response that passes those checks decides the return
                // value, so the responses after it are not read.
                for (int index = 0; index < rsp.Responses.Count; index++)
                {
                    DalreTro.Domain.AppExpireGet.AppExpireResponse response = rsp.Responses[index];
                    if (response.Result == null)
                    {
                        isError = true;
                        Log.WriteLog("获取阿里巴巴订购信息出现了未知异常，Result对象为空");
                        continue;
                    }
                    if (!String.IsNullOrEmpty(response.Result.ErrorCode))
                    {
                        isError = true;
                        Log.WriteLog("获取阿里巴巴订购信息出现错误，" + rsp.Body);
                        continue;
                    }
                    // An empty item list is not treated as an error, so the caller goes on to the
                    // next, earlier endTime.
                    if (response.Result.ISVOrderItemDtos == null || response.Result.ISVOrderItemDtos.Count <= 0)
                    {
                        isError = false;
                        return false;
                    }
                    DalreTro.Domain.AppExpireGet.ISVOrderItemDto[] orderItemDtoList = response.Result.ISVOrderItemDtos.ToArray();
                    if (orderItemDtoList == null || orderItemDtoList.Length <= 0)
                    {
                        isError = false;
                        return false;
                    }
                    bool flag = false;
                    // Every qualifying item overwrites the same shop fields, so the last item with
                    // status B, S or P sets the stored deadline and state.
                    for (int m = 0; m < orderItemDtoList.Length; m++)
                    {
                        if (orderItemDtoList[m].BizStatus == "B" || orderItemDtoList[m].BizStatus == "S" || orderItemDtoList[m].BizStatus == "P")
                        {
                            flag = true;
                            // GmtServiceEnd is cut to its first 17 characters and parsed as year,
                            // month, day, hour, minute, second and millisecond. Any text after
                            // them is dropped, and a shorter or non-matching value throws into the
                            // catch below.
                            shop.OrderDeadLine = DateTime.ParseExact(orderItemDtoList[m].GmtServiceEnd.Substring(0, 17), "yyyyMMddHHmmssfff", null);
                            shop.OrderVer = "基础版";
                            shop.OrderVerNum = 1;
                            // OrderState depends on the days left: more than 3 gives 1, more than
                            // 0 up to 3 gives 2, and anything else gives 0. For example, 2.5 days
                            // left gives 2 and -1 gives 0.
                            TimeSpan orderSpan = shop.OrderDeadLine - DateTime.Now;
                            if (orderSpan.TotalDays > 3)
                            {
                                shop.OrderState = 1;
                            }
                            else if (orderSpan.TotalDays > 0)
                            {
                                shop.OrderState = 2;
                            }
                            else
                            {
                                shop.OrderState = 0;
                            }
                        }
                    }
                    return flag;
                }
            }
            catch (Exception exc)
            {
                // The exception is logged and the method falls through to return false.
                Log.WriteLog("获取阿里巴巴订购信息失败", exc);
            }
            return false;
        }

        /// <summary>
        /// 获取网店会员类型
        /// </summary>
        /// <returns></returns>
        private bool DownloadOrderInfo(Sys_shop shop)
        {
            // Reloads the shop by id so the order fields are written onto the stored copy. It then
            // calls GetNewOrderInfo with a series of end times until one finds a subscription, and
            // saves that result with InsertOrUpdateShop.
            int id = shop.Id;
            shop = this._shopDataDao.GetShopById(id);
            if (shop == null)
            {
                return false;
            }
            bool isFind = false;
            bool isError = false;

            string memberId = shop.Username;
            string authCode = shop.Authcode;
            // An empty Authcode is passed on unchanged as the token.
            if (!String.IsNullOrEmpty(authCode))
            {
                authCode = RijndaelCrypt.DecryptTo(authCode);
            }

            // The end time starts 13 months ahead. Each step goes back one month and then forward
            // two days, so later tries are about 12 months plus 2 days ahead, then 11 months plus
            // 4 days, and so on. The loop ends once the date is no longer later than now.
            for (DateTime tempMonth = DateTime.Now.AddMonths(13); tempMonth > DateTime.Now; tempMonth = tempMonth.AddMonths(-1).AddDays(2))
            {
                isFind = GetNewOrderInfo(shop, memberId, authCode, tempMonth, out isError);
                if (isFind)
                {
                    // Only a successful find writes the shop back, carrying the OrderDeadLine,
                    // OrderVer, OrderVerNum and OrderState that GetNewOrderInfo set.
                    this._shopDataDao.InsertOrUpdateShop(shop);
                    return true;
                }
                if (isError)
                {
                    // An error reply ends the search at once instead of trying earlier end times,
                    // and the method returns false without saving.
                    break;
                }
            }
            return false;
        }
    }
}
