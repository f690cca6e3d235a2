/*
 * Chooses the page where a shop's service can be ordered and answers licence questions about the
 * locally stored shops. GetOrderUrl looks up the shop by id and branches on its Sysid. Most ids
 * return a fixed URL and a few read it from AppConfig. One appends a secId obtained through a
 * login in GetSsSecId, and one builds the URL from the shop's UserId. Missing shops and unknown
 * ids fall back to GetDefaultOrderUrl, which picks a configured page based on the platforms of all
 * stored shops. NeedOrderHighVer maps a function code to a required level with GetFunNeedVerNum
 * and checks the shops for an unexpired order at that level, while InWhiteList asks a remote
 * handler about the shops' user names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// Holds no instance state: every call reads shops afresh from ToolServer.ShopData and settings
    /// from AppConfig, so nothing has to be kept in step between calls.
    /// </summary>
    internal class ChargeService : IChargeService, IServiceBase
    {
        /// <summary>
        /// A shopId of zero or below gets the default page chosen from all stored shops rather than
        /// an error.
        /// </summary>
        public string GetOrderUrl(int shopId)
        {
            if (shopId <= 0)
            {
                return GetDefaultOrderUrl();
            }
            DbEntity.Sys_shop shop = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShopById(shopId);
            // A lookup miss yields null and is treated the same as a non-positive id.
            if (shop == null)
            {
                return GetDefaultOrderUrl();
            }
            // Sysid is tested one value at a time in the chain below; ids 1 and 11 share one page,
            // and each other listed id has its own branch.
            int sysId = shop.Sysid;

            if (sysId == 1 || sysId == 11)
            {
                //淘宝天猫
                return "http://login.taobao.com/member/logout.jhtml?f=top&out=true&redirectURL=https://fuwu.taobao.com/ser/detail.htm?service_code=FW_GOODS-1000105028";
            }
            else if (sysId == 2)
            {
                //拍拍
                return CommonUtil.AppConfig.GetConfig("AppConfig", "Url", "orderPP");
            }
            else if (sysId == 5)
            {
                //亚马逊
                string url = CommonUtil.AppConfig.GetConfig("AppConfig", "Url", "orderAmazon");
                // The secId comes from a fresh login with the shop's stored credentials; on a
                // missing credential or any failure it is an empty string, which is passed to
                // AddParmToUrl as is.
                string secId = GetSsSecId(shop);
                url = CommonUtil.UrlUtil.AddParmToUrl(url, "secId", secId);
                return url;
            }
            else if (sysId == 9)
            {
                //京东
                string url = CommonUtil.AppConfig.GetConfig("AppConfig", "Jingdong", "orderUrl");
                // Any serviceCode already in the configured URL is stripped first, so the value
                // from Cache.JDAppInfo ends up as the only serviceCode parameter rather than a
                // duplicate.
                url = CommonUtil.UrlUtil.RemoveParmFromUrl(url, "serviceCode");
                url = CommonUtil.UrlUtil.AddParmToUrl(url, "serviceCode", Cache.JDAppInfo.ServiceCode);
                return url;

            }
            else if (sysId == 7)
            {
                //阿里巴巴

                string url = "http://pc.1688.com/product/detail.htm?productCode=613LUTB3GuPceKjbBpnSX97ewGGoebjwtIrLlOwpnxE%3D&productType=GROUP";
                return url;
            }
            else if (sysId == 18)
            {
                return "http://www.vendor.example/services/Service.aspx?id=29";
            }
            else if (sysId == 12)
            {
                // 苏宁
                return "http://fuwu.suning.com/detail/10002227.html";
            }
            else if (sysId == 15)
            {
                return "http://www.vendor.example/services/Service.aspx?id=31";
            }
            else if (sysId == 10)
            {
                //1号店
                return "http://fuwu.yhd.com/application/gotoAppDetail.do?appId=4721";
            }
            else if (sysId == 20)
            {
                return "http://www.vendor.example/services/Service.aspx?id=37";
            }
            else if (sysId == 21)
            {
                return "http://www.vendor.example/services/Service.aspx?id=36";
            }
            else if (sysId == 22)
            {
                return "http://www.vendor.example/services/Service.aspx?id=35";
            }
            else if (sysId == 26)
            {
                // 拼多多
                return "https://mms.pinduoduo.com/service-market/service-detail?detailId=143";
            }
            else if (sysId == 28)
            {
                // 微盟
                return "http://fuwu.weimob.com/product_241.html";
            }
            else if (sysId == 13)
            {
                // 当当
                return "http://fuwu.dangdang.com/appdetail?app_id=2100004817";
            }
            else if (sysId == 32)
            {
                return "http://www.vendor.example/services/Service.aspx?id=41";
            }
            else if (sysId == 34)
            {
                return "http://www.vendor.example/services/Service.aspx?id=44";
            }
            else if (sysId == 36)
            {
                return "http://www.vendor.example/services/Service.aspx?id=46";
            }
            else if (sysId == 37)
            {
                return "http://www.vendor.example/services/Service.aspx?id=51";
            }
            else if (sysId == 38)
            {
                return "http://www.vendor.example/services/Service.aspx?id=49";
            }
            else if (sysId == 39)
            {
                return "http://www.vendor.example/services/Service.aspx?id=53";
            }
            else if (sysId == 24)
            {
                return "http://www.vendor.example/services/Service.aspx?id=50";
            }
            else if (sysId == 42)
            {
                return "http://www.vendor.example/services/Service.aspx?id=59";
            }
            else if (sysId == 46)
            {
                // This id builds the URL from the shop's UserId, e.g. UserId 57 gives a URL ending
                // in ?id=57; a UserId of zero or below returns an empty string instead of the
                // default page.
                if (shop.UserId > 0)
                {
                    return "http://www.vendor.example/services/Service.aspx?id=" + shop.UserId.ToString();
                }
                else
                {
                    return "";
                }

            }
            else if (sysId == 45)
            {
                return "http://www.vendor.example/services/Service.aspx?id=112";
            }
            else if (sysId == 50)
            {
                // 抖音
                return "https://fuwu.jinritemai.com/detail?service_id=30";
            }
            else  if(sysId == 51)
            {
                return "http://www.vendor.example/services/Service.aspx?id=129";
            }
            else if (sysId == 59)
            {
                return "http://www.vendor.example/services/Service.aspx?id=134";
            }
            else if (sysId == 61)
            {
                return "http://www.vendor.example/services/Service.aspx?id=144";
            }
            else if (sysId == 63)
            {
                return "http://www.vendor.example/services/Service.aspx?id=148";
            }
            else if (sysId == 1066)
            {
                return "http://www.vendor.example/services/Service.aspx?id=1066";
            }
            else
            {
                // Any Sysid not listed above falls back to the same default page as a missing
                // shop.
                return GetDefaultOrderUrl();
            }
        }
        /// <summary>
        /// 是否是新的URL，密钥相同或截至日期超过现在都算是新的URL
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private bool isNewUrl(DbEntity.Sys_shop shop)
        {
            bool isNew = false;
            if (shop == null)
            {
                isNew = false;
            }
            else
            {
                // A shop whose Appkey equals the cached NewAliAppKey counts as new whatever its
                // deadline is.
                if (shop.Appkey == Cache.IxvonexAppInfo.NewAliAppKey)
                {
                    isNew = true;
                }
                else
                {
                    // The lower bound excludes an unset DateTime.MinValue deadline, so only a set
                    // deadline that has already passed counts; a future deadline gives false.
                    if (shop.OrderDeadLine < DateTime.Now && shop.OrderDeadLine > DateTime.MinValue)
                    {
                        isNew = true;
                    }
                    else
                    {
                        isNew = false;
                    }
                }
            }
            return isNew;
        }
        /// <summary>
        /// 获取登录后才返回的session
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        private string GetSsSecId(DbEntity.Sys_shop shop)
        {
            // Without a user name and a stored password no login is attempted.
            if (shop == null || string.IsNullOrEmpty(shop.Sszgusername) || string.IsNullOrEmpty(shop.Password))
            {
                return string.Empty;
            }
            try
            {
                string ssLoginDomain = CommonUtil.AppConfig.GetConfig("AppConfig", "Domain", "Login");
                ApiClient.Request.Login.LoginRequest request = new ApiClient.Request.Login.LoginRequest(ssLoginDomain);
                request.UserName = shop.Sszgusername;
                // The stored password is decrypted with RijndaelCrypt and then hashed with
                // MD5Crypt, so the login request carries the hash, not the plain text.
                request.Password = CommonUtil.MD5Crypt.Encrypt(CommonUtil.RijndaelCrypt.DecryptTo(shop.Password));
                ApiClient.Response.Login.LoginResponse response = request.GetResponse();
                if (response != null && response.IsOk)
                {
                    // The Sequence of a successful login is what GetOrderUrl adds as secId.
                    return response.Sequence;
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Network and decryption errors are logged and turned into an empty result, so
                // GetOrderUrl still returns a URL.
                CommonUtil.Log.WriteLog(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns true when the function needs a higher level than any stored shop has paid for;
        /// needVerName receives the level name chosen in GetFunNeedVerNum.
        /// </summary>
        public bool NeedOrderHighVer(string funCode, out string needVerName)
        {
            bool needOrder = true;
            needVerName = "标准版";

            int needVerNum = GetFunNeedVerNum(funCode, out needVerName);

            //判断店铺是否满足权限
            IList<DbEntity.Sys_shop> shops = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShops();
            if (shops == null || shops.Count < 0)
            {
                //店铺为空，表示不满足权限
            }
            else
            {
                DbEntity.Sys_shop currShop = null;
                // One shop is enough: the first with an unexpired deadline and an OrderVerNum at
                // or above the needed level clears the requirement and ends the scan. E.g.
                // needVerNum 2 and a shop with OrderVerNum 2 and a deadline tomorrow gives false.
                for (int i = 0; i < shops.Count; i++)
                {
                    currShop = shops[i];
                    if (needVerNum >= 2)
                    {
                        // NowTime subtracts DefaultIxvonexClient.TIME_SPAN from the local time, so
                        // expiry is judged on that adjusted clock.
                        if (NowTime < currShop.OrderDeadLine)
                        {
                            if (currShop.OrderVerNum >= needVerNum)
                            {
                                //表示满足权限了
                                needOrder = false;
                                break;
                            }
                        }
                    }
                }
            }

            // Level 1 functions never require an order: with needVerNum 1 the loop above changes
            // nothing, and this step turns the initial true into false.
            if (needVerNum <= 1)
            {
                //默认标准版功能
                if (needOrder)
                {
                    needOrder = false;
                }
            }

            return needOrder;
        }

        /// <summary>
        /// Returns false when there are no shops or when anything throws, including the web
        /// request; otherwise the answer is whatever DataConvert.ToBoolean makes of the reply.
        /// </summary>
        public bool InWhiteList()
        {
            try
            {
                string strUserName = string.Empty;
                IList<DbEntity.Sys_shop> shops = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShops();
                if (shops == null || shops.Count <= 0)
                {
                    //店铺为空，表示不满足权限
                    return false;
                }
                // User names are joined with commas in list order, e.g. shops with names a and b
                // give "a,b", and this string is sent as one userName query value.
                for (int i = 0; i < shops.Count; i++)
                {
                    if (i == 0)
                    {
                        strUserName = shops[i].Username;
                    }
                    else
                    {
                        strUserName = strUserName + "," + shops[i].Username;
                    }
                }
                System.Net.WebClient webClient = new System.Net.WebClient();
                string customerCenterPwd = "YOUR_WHITELIST_PASSWORD";
                string customerCenterURL = "http://yx.vendor.example/kfadmin";
                byte[] pageData = webClient.DownloadData(customerCenterURL + "/User/Hanlder/IsWhiteListUser.ashx?renrafenPassword=" + customerCenterPwd + "&userName=" + strUserName);
                // The response bytes are decoded as UTF-8 before they are converted.
                return CommonUtil.DataConvert.ToBoolean(Encoding.UTF8.GetString(pageData));
            }
            catch (Exception ex)
            {
                CommonUtil.Log.WriteLog(ex);
                return false;
            }
        }

        #region 辅助方法

        /// <summary>
        /// 默认充值网址
        /// </summary>
        /// <returns></returns>
        private string GetDefaultOrderUrl()
        {
            // The orderTB setting is both the first choice and the fallback when no shop has Sysid
            // 1, 2, 5 or 11.
            string url = CommonUtil.AppConfig.GetConfig("AppConfig", "Url", "orderTB");
            //获取账户信息
            bool tbShop = false;
            bool ppShop = false;
            bool amazonShop = false;
            IList<DbEntity.Sys_shop> shops = Renrafen.ToolBox.Tool.ToolServer.ShopData.GetShops();
            // The scan only records which platforms are present and priority is applied
            // afterwards. So a shop with Sysid 1 or 11 wins over 2, and 2 wins over 5, whatever
            // the shop order; e.g. shops with Sysid 5 and 2 give orderPP.
            for (int i = 0; i < shops.Count; i++)
            {
                if (shops[i].Sysid == 1 || shops[i].Sysid == 11)
                {
                    tbShop = true;
                }
                else if (shops[i].Sysid == 2)
                {
                    ppShop = true;
                }
                else if (shops[i].Sysid == 5)
                {
                    amazonShop = true;
                }
            }

            if (tbShop)
            {
                return url;
            }
            else if (ppShop)
            {
                url = CommonUtil.AppConfig.GetConfig("AppConfig", "Url", "orderPP");
                return url;
            }
            else if (amazonShop)
            {
                url = CommonUtil.AppConfig.GetConfig("AppConfig", "Url", "orderAmazon");
                return url;
            }
            else
            {
                return url;
            }
        }
        /// <summary>
        /// 注意：用户有专业版，不可能要标准版！ 所以判断用户之前最好判断此版本是不是最低版本，是的话就可以免判断。
        /// </summary>
        /// <param name="funCode"></param>
        /// <returns></returns>
        int GetFunNeedVerNum(string funCode, out string needVerName)
        {
            // Codes are upper-cased and trimmed before they are compared with FunToolEnum names,
            // so " tool_bulk_print " matches TOOL_BULK_PRINT; a null, empty or whitespace-only
            // code falls to level 1.
            needVerName = "基础版";
            if (string.IsNullOrEmpty(funCode))
            {
                return 1;
            }
            funCode = funCode.ToUpper().Trim();
            if (string.IsNullOrEmpty(funCode))
            {
                return 1;
            }
            // Only these three functions need level 2, named 标准版; every other code is level 1,
            // named 基础版.
            if (funCode == FunToolEnum.TOOLCOMMONMSG.ToString()
                    || funCode == FunToolEnum.TOOL_BULK_PRINT.ToString()
                    || funCode == FunToolEnum.TOOL_CHANGEADDRESS.ToString())
            {
                needVerName = "标准版";
                return 2;
            }
            return 1;
        }

        private DateTime NowTime
        {
            get
            {
                DateTime nowTime = DateTime.Now;
                try
                {
                    // If reading TIME_SPAN throws, the message is logged and the unadjusted local
                    // time is used.
                    nowTime = DateTime.Now - Ixvonex.Api.DefaultIxvonexClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    CommonUtil.Log.WriteLog(ex.Message);
                    nowTime = DateTime.Now;
                }
                return nowTime;
            }
        }
        #endregion
    }
}
