/*
 * Serves a shop's stored data by forwarding lookups to an IShopDataDao. It also refreshes a shop's
 * platform data: each refresh method loads the shop, picks a per-platform singleton service by the
 * shop's Sysid, and logs and swallows any exception. RefreshTaobao renews a shop's session token
 * through a signed POST, parses the reply into RefreshResult, saves the new encrypted token and
 * passes it on to UpdateAutoToService. The PDD methods retry a token refresh, write the new tokens
 * onto the shop and push them to a URL by GET. DoPost, BuildQuery, GetWebRequest and
 * GetResponseAsString form the form-POST path that UpdateAutoToService uses, with GetStr and
 * GetMD5 building its sign.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IPresenter.Shop;
using Renrafen.ToolBox.Business.Service.ToolServer.CCJ;
using Renrafen.ToolBox.Business.Service.ToolServer.BELTETRA;
using Renrafen.ToolBox.Business.Service.ToolServer.PELRENIX;
using Renrafen.ToolBox.Business.Service.ToolServer.BRINEREN;
using Renrafen.ToolBox.Business.Service.ToolServer.BB;
using Renrafen.ToolBox.Business.Service.ToolServer.PQD;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.Service.ToolServer.Paipai;
using Renrafen.ToolBox.Service.ToolServer.Taobao;
using static Renrafen.ToolBox.Tool.ToolServer;
using Top.Api;
using Top.Api.Util;
using Renrafen.ToolBox.Service.ToolServer.Jd;
using Renrafen.ToolBox.Business.Service.ToolServer.Suning;
using Renrafen.ToolBox.Business.Service.ToolServer.PDD;
using Renrafen.ToolBox.Business.Service.ToolServer.JP;
using Renrafen.ToolBox.Business.Service.ToolServer.Ixvonex;

namespace Renrafen.ToolBox.Service.ToolServer
{
    /// <summary>
    /// Implements both service interfaces; holds no per-call state other than the DAO, so each
    /// method works only from its arguments and what it loads.
    /// </summary>
    class ShopDataService : IShopDataService, IServiceBase
    {
        private static object _lockObj = new object();

         #region 数据库连接对象
        /// <summary>
        /// Set once by the constructor. Most reads and writes in this class go through it;
        /// RefreshTaobaoSession is the exception, loading its shop from ShopData instead.
        /// </summary>
        IShopDataDao _shopDataDao = null;
        #endregion

        #region ShopDataService构造函数
        /// <summary>
        /// ShopDataService构造函数，需要IShopDataDao参数
        /// </summary>
        /// <param name="shopDataDao">IShopDataDao参数</param>
        public ShopDataService(IShopDataDao shopDataDao)
        {
            // The DAO is stored as given, with no null check, so a null argument only shows up
            // when a method first uses it.
            _shopDataDao = shopDataDao;
        }
        #endregion

        #region 获取网店列表

        /// <summary>
        /// 获取网店列表
        /// </summary>
        /// <returns>网店列表</returns>
        public IList<Sys_shop> GetShops()
        {
            // Passes straight through, with no filtering or caching at this level.
            return _shopDataDao.GetShops();
        }

        /// <summary>
        /// 根据网店ID获取网店信息
        /// </summary>
        /// <param name="shopId">网店ID</param>
        /// <returns>网店信息</returns>
        public Sys_shop GetShopById(int shopId)
        {
            return _shopDataDao.GetShopById(shopId);
        }

        #endregion

        #region 网店自定义分类

        /// <summary>
        /// 获取网店自定义分类列表
        /// </summary>
        /// <param name="shopId">网店ID</param>
        /// <returns>网店自定义分类列表</returns>
        public IList<Sys_shopSort> GetShopSortsByShopId(int shopId)
        {
            return _shopDataDao.GetShopSortsByShopId(shopId);
        }

        /// <summary>
        /// 根据父级ID，获取网店自定义分类列表
        /// </summary>
        /// <param name="shopId">网店ID</param>
        /// <param name="parentSortId">父级ID</param>
        /// <returns>网店自定义分类列表</returns>
        public IList<Sys_shopSort> GetShopSortsByParentId(int shopId, int parentSortId)
        {
            // Both ids go to the DAO unchanged; which parentSortId value means top-level sorts is
            // up to the DAO.
            return _shopDataDao.GetShopSortsByParentId(shopId, parentSortId);
        }

        /// <summary>
        /// 获取网店自定义分类
        /// </summary>
        /// <param name="shopSortId">网店自定义分类ID</param>
        /// <returns>网店自定义分类</returns>
        public Sys_shopSort GetShopSortById(int shopSortId)
        {
            return _shopDataDao.GetShopSortById(shopSortId);
        }

        #endregion

        #region 网店运费模板

        /// <summary>
        /// 获取网店运费模板列表
        /// </summary>
        /// <param name="shopId">网店ID</param>
        /// <returns>网店运费模板列表</returns>
        public IList<Sys_shopShip> GetShopShipsByShopId(int shopId)
        {
            return _shopDataDao.GetShopShipsByShopId(shopId);
        }
        #endregion
      
        #region 获取品牌

        /// <summary>
        /// 获取品牌列表
        /// </summary>
        /// <returns>品牌列表</returns>
        public IList<Cp_Brand> GetBrandList(int shopId)
        {
            return _shopDataDao.GetBrandList(shopId);
        }

        /// <summary>
        /// 获取售后运费设置
        /// </summary>
        /// <returns>售后运费设置列表</returns>
        public IList<Sys_ShopAfterSaleShip> GetAfterSaleShipList(int shopId)
        {
            return _shopDataDao.GetAfterSaleShipList(shopId);
        }

        /// <summary>
        /// 根据ID获取运费模板
        /// </summary>
        /// <param name="shopShipId">运费模板ID</param>
        /// <returns>运费模板</returns>
        public Sys_shopShip GetShopShipById(int shopShipId)
        {
            return _shopDataDao.GetShopShipById(shopShipId);
        }

        #endregion

        #region 图片空间分类
        /// <summary>
        /// Looks up a single category by its own id, not by shop; a missing id gives whatever the
        /// DAO returns.
        /// </summary>
        public Sys_pictureCategory GetPictureCategory(int pictureCategoryId)
        {
            return _shopDataDao.GetPictureCategory(pictureCategoryId);
        }

        public IList<Sys_pictureCategory> GetPictureCategoryList(int shopId)
        {
            return _shopDataDao.GetPictureCategoryList(shopId);
        }
        #endregion

        #region 刷新网店基础数据

        /// <summary>
        /// 刷新网店基础数据
        /// </summary>
        /// <param name="shopId">网店id</param>
        public void RefreshShopBaseData(int shopId)
        {
            // The whole method sits inside this try, so a failure in the lookup or in a platform
            // download is only logged at the catch, and the caller gets no sign of success or
            // failure.
            try
            {
                Sys_shop shop = _shopDataDao.GetShopById(shopId);

                // An unknown shopId, or a Sysid that matches none of the branches below, does
                // nothing and logs nothing.
                if (shop != null)
                {
                    // The two Taobao Sysid values share one downloader. Every other branch maps
                    // one Sysid to one singleton, and each receives the whole shop object.
                    if (shop.Sysid == (int)ShopSysEnum.淘宝天猫 || shop.Sysid == (int)ShopSysEnum.淘宝全球购)
                    {
                        TaobaoBaseDataService.Singleton().DownloadBaseData(shop);
                    }
                    else if (shop.Sysid == (int)ShopSysEnum.拍拍)
                    {
                        PaipaiBaseDataService.Singleton().DownloadBaseData(shop);
                    }
                    else if (shop.Sysid == (int)ShopSysEnum.阿里巴巴)
                    {
                        IxvonexBaseDataService.Singleton().DownloadBaseData(shop);
                    }
                    else if (shop.Sysid == (int)ShopSysEnum.京东)
                    {
                        JDBaseDataService.Singleton().DownloadBaseData(shop);
                    }
                    else if (shop.Sysid == (int)ShopSysEnum.苏宁)
                    {
                        SuningBaseDataService.Singleton().DownloadBaseData(shop);
                    }
                    else if (shop.Sysid == (int)ShopSysEnum.拼多多)
                    {
                        PDDBaseDataService.Singleton().DownloadBaseData(shop);
                    }
                    else if (shop.Sysid == (int)ShopSysEnum.蜂老味_电商版)
                    {
                        PELRENIXBaseDataService.Singleton().DownloadBaseData(shop);
                    }
                    else if (shop.Sysid == (int)ShopSysEnum.橙啊)
                    {
                        BELTETRABaseDataService.Singleton().DownloadBaseData(shop);
                    }
                    else if (shop.Sysid == (int)ShopSysEnum.乔乔电商)
                    {
                        PQDBaseDataService.Singleton().DownloadBaseData(shop);
                    }
                    else if (shop.Sysid == (int)ShopSysEnum.橙心集)
                    {
                        CCJBaseDataService.Singleton().DownloadBaseData(shop);
                    }
                    else if (shop.Sysid == (int)ShopSysEnum.贝贝)
                    {
                        BBBaseDataService.Singleton().DownloadBaseData(shop);
                    }
                    else if (shop.Sysid == (int)ShopSysEnum.海商圈)
                    {
                        BRINERENBaseDataService.Singleton().DownloadBaseData(shop);
                    }
                    else if (shop.Sysid == (int)ShopSysEnum.京东国际)
                    {
                        JPBaseDataService.Singleton().DownloadBaseData(shop);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("刷新网店基础数据时出现异常", ex);
            }
        }

        /// <summary>
        /// 刷新尺码模版
        /// </summary>
        /// <param name="shopId">网店id</param>
        public void RefreshSizeMapping(int shopId)
        {
            try
            {
                Sys_shop shop = _shopDataDao.GetShopById(shopId);
                if (shop != null)
                {
                    // Only the 淘宝天猫 Sysid with Istmall true downloads size templates; 淘宝全球购 shops
                    // are skipped here, although the base-data refresh includes them. The
                    // downloader is given the id, not the shop.
                    if (shop.Sysid == (int)ShopSysEnum.淘宝天猫 && DataConvert.ToBoolean(shop.Istmall))
                    {
                        //下载尺码模版
                        TaobaoBaseDataService.Singleton().DownLoadSizeMappingTemplate(shopId);

                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("刷新尺码模版时出现异常", ex);
            }
        }

        #endregion

        #region 刷新运费模板

        /// <summary>
        /// 刷新运费模板
        /// </summary>
        /// <param name="shopId">网店id</param>
        public void RefreshShopShip(int shopId)
        {
            try
            {
                Sys_shop shop = _shopDataDao.GetShopById(shopId);

                if (shop != null)
                {
                    // The Taobao downloader takes the shopId and reloads the shop itself, while
                    // the Paipai one takes the loaded shop. Other platforms have no
                    // shipping-template download.
                    if (shop.Sysid == (int)ShopSysEnum.淘宝天猫 || shop.Sysid == (int)ShopSysEnum.淘宝全球购)
                    {
                        //下载淘宝运费模板
                        TaobaoBaseDataService.Singleton().DowndloadTaobaoDeliveryTemplates(shopId);
                    }
                    else if (shop.Sysid == (int)ShopSysEnum.拍拍)
                    {
                        //下载拍拍运费模板
                        PaipaiBaseDataService.Singleton().DowndloadPaipaiShopShip(shop);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("刷新网店运费模版时出现异常", ex);
            }
        }

        #endregion

        #region 刷新网店自定义分类

        /// <summary>
        /// 刷新网店自定义分类
        /// </summary>
        /// <param name="shopId">网店id</param>
        public void RefreshShopSort(int shopId)
        {
            try
            {
                Sys_shop shop = _shopDataDao.GetShopById(shopId);

                // In the condition below, a Taobao shop whose app key equals either listed key
                // fails the first test. The else-if branches check other Sysid values, so such a
                // shop gets no sort download. GetTBAppKey is called once for each comparison.
                if (shop != null)
                {
                    /*----------------获取授权不能获取商品分类------------------*/
                    if ((shop.Sysid == (int)ShopSysEnum.淘宝天猫 ||
                     shop.Sysid == (int)ShopSysEnum.淘宝全球购) 
                     && TaobaoAppInfo.GetTBAppKey(shop) != "YOUR_AUTH_APP_KEY_1" && TaobaoAppInfo.GetTBAppKey(shop) != "YOUR_AUTH_APP_KEY_2")
                    {
                        //下载淘宝自定义分类
                        TaobaoBaseDataService.Singleton().DowndloadTaobaoShopSort(shop);
                    }
                    else if (shop.Sysid == (int)ShopSysEnum.拍拍)
                    {
                        //下载拍拍自定义分类
                        PaipaiBaseDataService.Singleton().DowndloadPaipaiShopSort(shop);
                    }
                    else if (shop.Sysid == (int)ShopSysEnum.阿里巴巴)
                    {
                        //下载阿里巴巴自定义分类
                        IxvonexBaseDataService.Singleton().DowndloadShopSort(shop);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("刷新网店自定义分类时出现异常", ex);
            }
        }

        #endregion

        #region 刷新图片空间分类
        public void RefreshPictureCategory(int shopId)
        {
            try
            {
                Sys_shop shop = _shopDataDao.GetShopById(shopId);

                if (shop != null)
                {
                    // Uses the same dispatch as RefreshShopShip. Taobao gets the id, Paipai gets
                    // the shop, and any other Sysid is a no-op.
                    if ((shop.Sysid == (int)ShopSysEnum.淘宝天猫 ||
                     shop.Sysid == (int)ShopSysEnum.淘宝全球购)
                     )
                    {
                        //下载淘宝图片空间分类
                        TaobaoBaseDataService.Singleton().DowndloadTaobaoPictureCategory(shopId);
                    }
                    else if (shop.Sysid == (int)ShopSysEnum.拍拍)
                    {
                        //下载拍拍图片空间分类
                        PaipaiBaseDataService.Singleton().DownLoadPictureCategory(shop);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog("刷新网店自定义分类时出现异常", ex);
            }
        }

        #endregion

        #region 刷新淘宝session

        /// <summary>
        /// 刷新淘宝session
        /// </summary>
        /// <param name="shopId">网店id</param>
        public bool RefreshTaobaoSession(int shopId)
        {
            // Loads the shop from ShopData rather than from _shopDataDao. A missing shop reaches
            // RefreshTaobao as null, and that method then returns false.
            Sys_shop shop = ShopData.GetShopById(shopId);

            return RefreshTaobao(shop);
        }
        #endregion

        #region 尺码模板

        /// <summary>
        /// 获取尺码模板列表
        /// </summary>
        /// <returns>尺码模板列表</returns>
        public IList<Sys_sizeMappingTemplate> GetSizeMappingTemplateList(int shopId)
        {
            return _shopDataDao.GetSizeMappingTemplateList(shopId);
        }

        /// <summary>
        /// 获取尺码模板
        /// </summary>
        /// <param name="id">尺码模板ID</param>
        /// <returns>尺码模板</returns>
        public Sys_sizeMappingTemplate GetSizeMappingTemplateById(int id)
        {
            return _shopDataDao.GetSizeMappingTemplateById(id);
        }

        /// <summary>
        /// 获取尺码模板
        /// </summary>
        /// <param name="shopId">网店ID</param>
        /// <param name="templateId">模板ID</param>
        /// <returns>尺码模板</returns>
        public Sys_sizeMappingTemplate GetSizeMappingTemplateByShopIdAndTempId(int shopId, int templateId)
        {
            return _shopDataDao.GetSizeMappingTemplateByShopIdAndTempId(shopId, templateId);
        }
        #endregion

        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="sysSysLog"></param>
        public void AddNewLog(Sys_sysLog sysSysLog)
        {
            _shopDataDao.AddNewLog(sysSysLog);
        }

        /// <summary>
        /// 服务器更新网店的时候，调用该函数新增、修改网店信息。
        /// </summary> 
        public void InsertOrUpdateShop(Sys_shop shop)
        {
            _shopDataDao.InsertOrUpdateShop(shop);
        }

        #region 刷新Token

        /// <summary>
        /// 执行刷新Token
        /// </summary>
        /// <param name="shop">网店</param>
        private bool RefreshTaobao(Sys_shop shop)
        {
            // Stays false unless the reply is parsed, the shop is saved and UpdateAutoToService
            // returns without throwing.
            bool result = false;


            // A null shop, a non-Taobao Sysid or an empty Authcode returns false at the end of the
            // method, without any network call.
            if (shop != null && (shop.Sysid == (int)ShopSysEnum.淘宝天猫 || shop.Sysid == (int)ShopSysEnum.淘宝全球购) && !string.IsNullOrEmpty(shop.Authcode))
            {
                // Authcode is stored encrypted. Its plain value is sent both as refresh_token and
                // as sessionkey, and after a success it holds the new session (see the EncryptTo
                // below), so the next refresh sends that session.
                string refresh_token = RijndaelCrypt.DecryptTo(shop.Authcode);
                string AppKey = TaobaoAppInfo.GetTBAppKey(shop);
                string AppSecret = TaobaoAppInfo.TbAppSecret;

                // Computed before signing, because sszgpassword is one of the signed parameters.
                string renrafenPassword = GetSszgpassword();

                try
                {
                    TopDictionary paramApi = new TopDictionary();
                    paramApi.Add("app_key", AppKey);
                    paramApi.Add("refresh_token", refresh_token);
                    paramApi.Add("sessionkey", refresh_token);
                    paramApi.Add("sszgpassword", renrafenPassword);
                    // Added last, so the sign covers the four entries above and not itself.
                    // SignTopRequest drops empty values, so an empty app key or token is left out
                    // of the signed string.
                    paramApi.Add("sign", SignTopRequest(paramApi, AppSecret));
                    WebUtils wUtils = new WebUtils();

                    // Any exception thrown by the POST is caught below, logged with its stack
                    // trace, and the method returns false.
                    string content = wUtils.DoPost("http://api.toolbox-service.example/Handlers/TopApiDefaultTopClientHandler.ashx", paramApi);
                    RefreshResult jsonItem = null;

                    {
                        // An empty body leaves jsonItem null, which leads to the
                        // deserialization-failure branch.
                        if (!string.IsNullOrEmpty(content))
                        {
                            JsonSerializer json = new JsonSerializer();
                            using (StringReader sr = new StringReader(content))
                            {
                                jsonItem = json.Deserialize<RefreshResult>(new JsonTextReader(sr));
                            }
                        }

                        if (jsonItem == null)
                        {
                            string log = "刷新淘宝店[" + shop.Username + "]的session失败,反序列化结果失败";
                            Log.WriteLog(log);
                            return false;
                        }
                        else if (jsonItem != null && !string.IsNullOrEmpty(jsonItem.Error))
                        {
                            string log = "刷新淘宝店[" + shop.Username + "]的session失败," + jsonItem.Error_description + "(" + jsonItem.Error + ")";
                            Log.WriteLog(log);
                            return false;
                        }
                        else if (string.IsNullOrEmpty(jsonItem.Top_session) && !string.IsNullOrEmpty(content) && content.IndexOf("\"top_session\"") >= 0)
                        {
                            // Splitting on braces, commas and newlines leaves key:value fragments.
                            // For example, {"top_session":"abc","expires_in":86400} gives
                            // "top_session":"abc" and "expires_in":86400.
                            string[] arr = content.Split(new[] { '{', '}', ',', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                            Dictionary<string, string> _temp = new Dictionary<string, string>();
                            for (int iIndex = 0; iIndex < arr.Length; iIndex++)
                            {
                                string str = arr[iIndex];
                                string[] _tempArr = null;
                                if (!string.IsNullOrEmpty(str) && (str.IndexOf(":") >= 0))
                                {
                                    // Stripping quotes, spaces, colons and newlines turns
                                    // "top_session":"abc" into [top_session, abc]. A fragment
                                    // whose value contains a colon or a space splits into more
                                    // than two parts and is skipped, and a repeated key keeps its
                                    // last value.
                                    _tempArr = str.Split(new[] { '"', ' ', ':', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                                    if (_tempArr.Length == 2)
                                    {
                                        _temp[_tempArr[0]] = _tempArr[1];
                                    }
                                }
                            }

                            // Replaces the deserialized object completely; keys missing from the
                            // text leave their fields at their defaults, which are null or 0.
                            jsonItem = new RefreshResult();
                            if (_temp.ContainsKey("expires_in"))
                            {
                                jsonItem.Expires_in = DataConvert.ToInt(_temp["expires_in"]);
                            }

                            if (_temp.ContainsKey("r2_expires_in"))
                            {
                                jsonItem.R2_expires_in = _temp["r2_expires_in"];
                            }

                            if (_temp.ContainsKey("re_expires_in"))
                            {
                                jsonItem.Re_expires_in = DataConvert.ToInt(_temp["re_expires_in"]);
                            }

                            if (_temp.ContainsKey("refresh_token"))
                            {
                                jsonItem.Refresh_token = _temp["refresh_token"];
                            }

                            if (_temp.ContainsKey("top_session"))
                            {
                                jsonItem.Top_session = _temp["top_session"];
                            }

                            if (_temp.ContainsKey("sign"))
                            {
                                jsonItem.Sign = _temp["sign"];
                            }

                            // The hand parse also found no session, so the raw reply is logged for
                            // inspection.
                            if (string.IsNullOrEmpty(jsonItem.Top_session))
                            {
                                Log.WriteLog("刷新淘宝授权码失败，" + content);
                                return false;
                            }
                        }
                        else if (string.IsNullOrEmpty(jsonItem.Top_session))
                        {
                            Log.WriteLog("刷新淘宝授权码失败，" + content);
                            return false;
                        }
                    }

                    // The new session overwrites Authcode in encrypted form; the refresh token
                    // that comes back is not kept on the shop, only forwarded below.
                    shop.Authcode = RijndaelCrypt.EncryptTo(jsonItem.Top_session);
                    // r2_expires_in is a count of seconds added to TaobaoTime; "86400" gives
                    // TaobaoTime plus one day. The stored expiry only moves later, so an earlier
                    // value is ignored.
                    DateTime r2_ExpiresIn = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(DataConvert.ToDouble(jsonItem.R2_expires_in));
                    if (r2_ExpiresIn > shop.R2_expires_in)
                    {
                        shop.R2_expires_in = r2_ExpiresIn;
                    }
                    shop.Modifydate = DateTime.Now;

                    // Saved before the upload below, so if the upload throws, the new token stays
                    // in the database while the method still returns false.
                    _shopDataDao.InsertOrUpdateShop(shop);

                    // These keys must match the ones UpdateAutoToService reads by indexer; leaving
                    // one out would throw KeyNotFoundException there.
                    Dictionary<string, string> AutoDic = new Dictionary<string, string>();
                    AutoDic["visitor_id"] = shop.UserId.ToString();
                    AutoDic["visitor_nick"] = shop.Remark;
                    AutoDic["access_token"] = jsonItem.Top_session;
                    AutoDic["refresh_token"] = jsonItem.Refresh_token;
                    AutoDic["r2_expires_in"] = jsonItem.R2_expires_in;
                    AutoDic["appkey"] = AppKey;

                    UpdateAutoToService(AutoDic);
                    result = true;
                }
                catch (Exception ex)
                {
                    // shop is known to be non-null here because of the guard above.
                    string log = "刷新淘宝网店[" + shop.Username + "]session失败," + ex.Message + ex.StackTrace;
                    Log.WriteLog(log);
                }

                return result;
            }

            return false;
        }

        /// <summary>
        /// 刷新闲客管家授权
        /// </summary>
        /// <param name="refreshToken"></param>
        /// <returns></returns>
        public static OBLALIA.Response.PddPopAuthTokenRefreshResponse pddPopAuthTokenRefresh(string refreshToken)
        {
            // Any exception and any empty reply both come back as null, so the retry loop in
            // RefreshPDDShop treats them the same way.
            try
            {
                var s = new APINewPDDOrderService();

                OBLALIA.Request.pddPopAuthTokenRefreshRequest r = new OBLALIA.Request.pddPopAuthTokenRefreshRequest();
                r.refresh_token = refreshToken;
                var response = s.PddPopAuthTokenRefresh(r);
                // A reply whose Response is null counts as a failure, not as a result.
                if (response != null && response.Response != null)
                {
                    return response;
                }

                return null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 刷新闲客管家授权保存到数据库
        /// </summary>
        /// <param name="response"></param>
        /// <returns></returns>
        public static bool pddPopAuthTokenRefresh(OBLALIA.Response.PddPopAuthTokenRefreshResponse response, ref Sys_shop shop)
        {
            // Expects a non-null response, since it reads response.Response directly. Returns
            // false only when Response is null; a failed upload is logged but the result stays
            // true.
            bool result = true;

            if (response.Response != null)
            {
                // On this path the shop's Appkey field holds the access token and Appsecret holds
                // the encrypted refresh token. Expiry is DateTime.Now plus expires_in seconds.
                shop.Appkey = response.Response.access_token;
                shop.UserId = DataConvert.ToLong(response.Response.owner_id);
                shop.R2_expires_in = DateTime.Now.AddSeconds(DataConvert.ToDouble(response.Response.expires_in));
                shop.Appsecret = RijndaelCrypt.EncryptTo(response.Response.refresh_token);

                //下面保存到服务器上
                string serverUrl = PddAppInfo.AuthCodeUrl +
                         "?renrafenPassword=" + CommWebRequestInfo.GetSszgpassword() +
                         "&method=SSSet&PddID=" + shop.Username +
                         "&ExpireTime=" + shop.R2_expires_in.ToString() +
                         "&Refresh_token=" + shop.Appsecret +
                         "&Access_token=" + RijndaelCrypt.EncryptTo(shop.Appkey) +
                         "&Ucode=" + shop.UserId.ToString();

                // Only the exact reply "true" counts as success; any other text, including an
                // empty one, just logs the shop name.
                string Bool = CommWebRequestInfo.DoGet(serverUrl);
                if (Bool != "true")
                {
                    Log.WriteLog("提交失败:" + shop.Username);
                }
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// 刷新闲客管家授权信息
        /// </summary>
        /// <param name="shop"></param>
        public bool RefreshPDDShop(Sys_shop shop)
        {
            // Returns true only when a token was obtained, written onto the shop and saved through
            // the DAO.
            try
            {
                //闲客管家刷新授权
                OBLALIA.Response.PddPopAuthTokenRefreshResponse response = null;
                try
                {
                    // Makes up to three attempts and stops at the first non-null reply. Appsecret
                    // is decrypted again on each attempt.
                    for (int iIndex = 1; iIndex <= 3; iIndex++)
                    {
                        response = ShopDataService.pddPopAuthTokenRefresh(RijndaelCrypt.DecryptTo(shop.Appsecret));
                        if (response != null)
                        {
                            break;
                        }
                    }

                    // If all three attempts return null, control falls through to the final return
                    // false.
                    if (response != null)
                    {
                        if (ShopDataService.pddPopAuthTokenRefresh(response, ref shop))
                        {
                            // The shop is saved only when the overload accepted the reply. The ref
                            // argument means the changes it made are on this same shop object.
                            _shopDataDao.InsertOrUpdateShop(shop);
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                    return false;
                }

            }
            catch (Exception ex)
            {
                // On this failure path the shop, possibly with some fields already changed, is
                // handed to the presenter's EditShop before the error is logged.
                IShopPDDPresenter _shopPresenter = ObjectGetter.GetPresenter<IShopPDDPresenter>();

                bool bol= _shopPresenter.EditShop(shop);
                Log.WriteLog("刷新授权信息失败");
                Log.WriteLog(ex);
                return false;
            }


            return false;
        }
        #endregion

        #region 闲客管家授权

        /// <summary>
        /// 闲客管家授权
        /// </summary>
        /// <param name="responseContent">返回内容</param>
        /// <returns>是否成功</returns>
        private bool GetAuthcode(string responseContent, ref Sys_shop shop)
        {
            // Reads a JSON reply into the shop. If error_response carries an error_msg, it logs
            // that and returns false without touching the shop; otherwise it copies each field
            // that is present.
            bool result = true;

            // The cast to JObject throws if the content is a JSON array or a scalar, and that
            // exception reaches the caller.
            JObject responseContentJson = (JObject)JsonConvert.DeserializeObject(responseContent);

            //获取ErrorMsg
            JToken errorResponseElement = responseContentJson["error_response"];

            if (errorResponseElement != null)
            {
                JValue errorMsgElement = (JValue)responseContentJson["error_response"]["error_msg"];
                if (errorMsgElement != null)
                {
                    Log.WriteLog(DataConvert.ToString(errorMsgElement.Value));
                    result = false;
                }
            }

            if (result)
            {
                // A missing key yields null and is skipped. A key holding an object or an array
                // makes the JValue cast throw.
                JValue accessTokenElement = (JValue)responseContentJson["access_token"];
                if (accessTokenElement != null)
                {
                    shop.Appkey = DataConvert.ToString(accessTokenElement.Value);
                }

                JValue expiresInElement = (JValue)responseContentJson["expires_in"];
                if (expiresInElement != null)
                {
                    //写入授权时间与授权截至时间
                    shop.R2_expires_in = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(DataConvert.ToDouble(DataConvert.ToInt(expiresInElement.Value)));
                }

                JValue refreshTokenElement = (JValue)responseContentJson["refresh_token"];
                if (refreshTokenElement != null)
                {
                    shop.Appsecret = RijndaelCrypt.EncryptTo(DataConvert.ToString(refreshTokenElement.Value));
                }

                JValue ownerIdElement = (JValue)responseContentJson["owner_id"];
                if (ownerIdElement != null)
                {
                    shop.UserId = DataConvert.ToLong(ownerIdElement.Value);
                }

                //下面保存到服务器上
                string serverUrl = PddAppInfo.AuthCodeUrl +
                    "?renrafenPassword=" + CommWebRequestInfo.GetSszgpassword() +
                    "&method=SSSet&PddID=" + shop.Username +
                    "&ExpireTime=" + shop.R2_expires_in.ToString() +
                    "&Refresh_token=" + shop.Appsecret +
                    "&Access_token=" + RijndaelCrypt.EncryptTo(shop.Appkey) +
                    "&Ucode=" + shop.UserId.ToString();

                // Same upload and check as in pddPopAuthTokenRefresh; a failed upload leaves the
                // result true.
                string Bool = CommWebRequestInfo.DoGet(serverUrl);
                if (Bool != "true")
                {
                    Log.WriteLog("提交失败:" + shop.Username);
                }
            }

            return result;
        }
        #endregion

        #region 获取sszgpassword

        /// <summary>
        /// 获取sszgpassword
        /// </summary>
        /// <returns>sszgpassword</returns>
        private string GetSszgpassword()
        {
            // Result is this prefix followed by the minutes elapsed since midnight of TaobaoTime's
            // date. At 10:30:15 it appends 630.25, with the fraction formatted by the current
            // culture.
            string renrafenPassword = "YOUR_SHARED_PASSWORD";
            string time = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime dateTime = DateTime.Parse(time);
            // TaobaoTime is read again here, after building the midnight string, so the two reads
            // can fall on different instants.
            TimeSpan timeSpan = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(dateTime);

            return renrafenPassword + timeSpan.TotalMinutes.ToString();
        }

        #endregion

        #region 获取Token加密算法(淘宝官方加密)
        /// <summary>
        /// 获取Token加密算法
        /// </summary>
        /// <param name="parameters">api参数</param>
        /// <param name="secret">AppSecret</param>
        /// <returns>加密后的值</returns>
        static string SignTopRequest(IDictionary<string, string> parameters, string secret)
        {
            // Sorted by key with the default string comparer; the input dictionary is left
            // unchanged.
            IDictionary<string, string> sortedParams = new SortedDictionary<string, string>(parameters);
            IEnumerator<KeyValuePair<string, string>> dem = sortedParams.GetEnumerator();

            StringBuilder query = new StringBuilder(string.Empty);
            while (dem.MoveNext())
            {
                string key = dem.Current.Key;
                string value = dem.Current.Value;
                // Pairs with an empty key or value are left out. With {b:2, a:1} and secret s, the
                // string becomes a1b2s.
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {
                    query.Append(key).Append(value);
                }
            }
            // The secret is appended only once, at the end, and never at the start.
            query.Append(secret);

            MD5 md5 = MD5.Create();
            byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(query.ToString()));
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < bytes.Length; i++)
            {
                // "X" drops a leading zero, so single digits are padded. Each byte then gives two
                // uppercase characters, and the whole hash gives 32.
                string hex = bytes[i].ToString("X");
                if (hex.Length == 1)
                {
                    result.Append("0");
                }
                result.Append(hex);
            }

            return result.ToString();
        }
        #endregion

        #region 发送授权信息
        /// <summary>
        /// 发送授权信息
        /// </summary>
        /// <param name="AutoDic">授权数据</param>
        public void UpdateAutoToService(IDictionary<string, string> AutoDic)
        {
            // Every value except expiration_time, sszgpassword and type is encrypted before
            // sending.
            string key = "YOUR_TOKEN_SIGN_KEY";

            IDictionary<string, string> paramss = new Dictionary<string, string>();
            paramss.Add("user_id", RijndaelCrypt.EncryptTo(AutoDic["visitor_id"]));
            paramss.Add("seller_nick", RijndaelCrypt.EncryptTo(AutoDic["visitor_nick"]));
            paramss.Add("access_token", RijndaelCrypt.EncryptTo(AutoDic["access_token"]));
            paramss.Add("refresh_token", RijndaelCrypt.EncryptTo(AutoDic["refresh_token"]));
            // Uses the same seconds-after-TaobaoTime rule as RefreshTaobao, formatted to the
            // second.
            paramss.Add("expiration_time", Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.AddSeconds(DataConvert.ToDouble(AutoDic["r2_expires_in"])).ToString("yyyy-MM-dd HH:mm:ss"));
            paramss.Add("sszgpassword", GetSszgpassword());
            paramss.Add("type", "SaveToken");
            paramss.Add("appkey", RijndaelCrypt.EncryptTo(AutoDic["appkey"]));

            // The key wraps the sorted concatenation on both ends. GetStr re-sorts paramss in
            // place, and sign is added afterwards, so it is not part of the signed string.
            string str = key + GetStr(paramss) + key;
            paramss.Add("sign", GetMD5(str));
            string postrt = DoPost("http://token.toolbox-service.example/Handlers/AddOrUpdateTokenHandler.ashx", paramss);
            // Success is detected only by the reply containing 保存成功. Anything else is logged, and
            // nothing tells the caller.
            if (!String.IsNullOrEmpty(postrt) && postrt.Contains("保存成功"))
            {

            }
            else
            {
                Log.WriteLog("上传授权信息失败! seller_nick:" + AutoDic["visitor_nick"]);
            }
        }
        #endregion

        #region 发送Post请求
        /// <summary>
        /// Any exception yields an empty string, so callers cannot tell a network error from an
        /// empty body.
        /// </summary>
        public static string DoPost(string url, IDictionary<string, string> parameters)
        {

            try
            {
                HttpWebRequest req = GetWebRequest(url, "POST");
                byte[] postData = null;
                req.ContentType = "application/x-www-form-urlencoded;charset=utf-8";
                string query = BuildQuery(parameters);
                postData = Encoding.UTF8.GetBytes(query);

                Stream reqStream = req.GetRequestStream();
                reqStream.Write(postData, 0, postData.Length);
                reqStream.Close();
                reqStream.Dispose();
                HttpWebResponse rsp = (HttpWebResponse)req.GetResponse();
                string charset = rsp.CharacterSet;
                // Falls back to UTF-8 when the response does not declare a charset.
                if (string.IsNullOrEmpty(charset))
                {
                    charset = "UTF-8";
                }
                Encoding encoding = Encoding.GetEncoding(charset);
                return GetResponseAsString(rsp, encoding);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// 组装普通文本请求参数。
        /// </summary>
        /// <param name="parameters">Key-Value形式请求参数字典</param>
        /// <returns>请求数据</returns>
        public static string BuildQuery(IDictionary<string, string> parameters)
        {
            // Joins name=value pairs with & in the dictionary's enumeration order, skipping pairs
            // with an empty name or value. Values are appended as given, with no encoding.
            StringBuilder postData = new StringBuilder();
            bool hasParam = false;

            IEnumerator<KeyValuePair<string, string>> dem = parameters.GetEnumerator();
            while (dem.MoveNext())
            {
                string name = dem.Current.Key;
                string value = dem.Current.Value;
                // 忽略参数名或参数值为空的参数
                if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(value))
                {
                    if (hasParam)
                    {
                        postData.Append("&");
                    }
                    postData.Append(name);
                    postData.Append("=");
                    string valueStr = null;
                    valueStr = value;
                    postData.Append(valueStr);
                    hasParam = true;
                }
            }

            return postData.ToString();
        }
        #endregion

        #region 获取WebRequest

        /// <summary>
        /// 获取WebRequest
        /// </summary>
        /// <param name="url">网址</param>
        /// <param name="method">请求方式</param>
        /// <returns>WebRequest</returns>
        private static HttpWebRequest GetWebRequest(string url, string method)
        {
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            req.Method = method;
            req.KeepAlive = true;
            req.UserAgent = "Top4Net";
            // The timeout is in milliseconds, so 3000000 allows 50 minutes.
            req.Timeout = 3000000;

            return req;
        }
        #endregion

        #region 获取返回结果
        /// <summary>
        /// 获取返回结果
        /// </summary>
        /// <param name="rsp">Response信息</param>
        /// <param name="encoding">编码</param>
        /// <returns>返回结果</returns>
        private static string GetResponseAsString(HttpWebResponse rsp, Encoding encoding)
        {
            Stream stream = null;
            StreamReader reader = null;

            // The finally block closes the reader, the stream and the response even when reading
            // throws.
            try
            {
                stream = rsp.GetResponseStream();
                reader = new StreamReader(stream, encoding);
                return reader.ReadToEnd();
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }

                if (stream != null)
                {
                    stream.Close();
                    stream.Dispose();
                }

                if (rsp != null)
                    rsp.Close();
            }
        }
        #endregion

        /// <summary>
        /// 将字符串转换为MD5密文 
        /// </summary>
        public string GetMD5(string ConvertString)
        {
            // Uses Encoding.Default rather than the UTF-8 used by SignTopRequest, so non-ASCII
            // input can hash differently between the two.
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            string t2 = BitConverter.ToString(md5.ComputeHash(Encoding.Default.GetBytes(ConvertString)));
            // BitConverter writes bytes as AB-CD-..., and removing the dashes leaves 32 uppercase
            // hex characters.
            t2 = t2.Replace("-", "");
            return t2;
        }

        #region
        /// <summary>
        /// Concatenates key and value pairs with no separator after sorting. For example,
        /// {type:SaveToken, appkey:x} gives appkeyxtypeSaveToken.
        /// </summary>
        private string GetStr(IDictionary<string, string> parameters)
        {
            StringBuilder query = new StringBuilder();
            // SortDictionary_Asc returns the same instance it was given, so the caller's
            // dictionary is cleared and refilled in sorted order.
            parameters = SortDictionary_Asc(parameters);
            IEnumerator<KeyValuePair<string, string>> dem = parameters.GetEnumerator();
            while (dem.MoveNext())
            {
                string key = dem.Current.Key;
                string value = dem.Current.Value;
                if (!string.IsNullOrEmpty(key) && !string.IsNullOrEmpty(value))
                {

                    query.Append(key + value);
                }
            }
            return query.ToString();
        }

        /// <summary>
        /// 字典排序
        /// </summary>
        private IDictionary<string, string> SortDictionary_Asc(IDictionary<string, string> dic)
        {
            //设置一个列表用来接收键值对
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>(dic);
            //进行升序排序
            list.Sort((s1, s2) =>
            {
                // string.CompareTo compares by the current culture, and keys that compare equal
                // keep no defined relative order.
                return s1.Key.CompareTo(s2.Key);
            });
            //重新赋值给字典
            dic.Clear();
            foreach (KeyValuePair<string, string> kv in list)
            {
                dic.Add(kv.Key, kv.Value);
            }
            return dic;
        }

        #endregion

        /// <summary>
        /// 刷新Token结果集
        /// </summary>       
        [JsonObject]
        public class RefreshResult
        {
            /// <summary>
            /// r2过期时间
            /// </summary>   
            [JsonProperty("r2_expires_in")]
            public string R2_expires_in { get; set; }

            /// <summary>
            /// 校验值
            /// </summary>   
            [JsonProperty("sign")]
            public string Sign { get; set; }

            /// <summary>
            /// re过期时间
            /// </summary>   
            [JsonProperty("re_expires_in")]
            public int Re_expires_in { get; set; }

            /// <summary>
            /// 1天内过期时间
            /// </summary>   
            [JsonProperty("expires_in")]
            public int Expires_in { get; set; }

            /// <summary>
            /// Token值
            /// </summary>   
            [JsonProperty("top_session")]
            public string Top_session { get; set; }

            /// <summary>
            /// 刷新Token
            /// </summary>   
            [JsonProperty("refresh_token")]
            public string Refresh_token { get; set; }

            /// <summary>
            /// 错误信息
            /// </summary>
            [JsonProperty("error")]
            public string Error { get; set; }

            /// <summary>
            /// 错误描述
            /// </summary>
            [JsonProperty("error_description")]
            public string Error_description { get; set; }
        }
    }
}
