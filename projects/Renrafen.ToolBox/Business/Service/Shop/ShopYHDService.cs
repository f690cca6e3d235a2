/*
 * Checks a shop's settings against the platform's own API instead of the account server. CheckShop
 * runs the base CheckDefault, then CheckYHDShop requires the auth code and calls GetShopOrderInfo.
 * GetShopOrderInfo gets a client from DefaultYHDClientExtendFactory (by auth code for a shop with
 * ShopId 0, otherwise by ShopId) and requests the user's app record. Only a record whose AppId
 * converts to 4721 counts as ordered; it then fills the deadline, order state and version label.
 * The file also holds a login-based check, CehckYHDApp, which follows the same pattern as the
 * other shop services and uses YHDServiceCode.
 */
using Renrafen.ApiClient;
using Renrafen.ApiClient.Request.Login;
using Renrafen.ApiClient.Response.Login;
using Renrafen.ApiClient.Service;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.Service.ToolServer.YHD;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.ViewEntity;
using System;
using Yhd.Api.Request;
using Yhd.Api.Response;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    class ShopYHDService : ShopService, IShopYHDService
    {
        /// <summary>
        /// The data-access object is kept here as well as being passed to the base class.
        /// </summary>
        private IShopSetDao _shopSetDao = null;
        public ShopYHDService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        {
            _shopSetDao = shopSetDao;
        }

        #region IShopService 成员

        /// <summary>
        /// Returns empty when the shop passes. A platform message becomes a general error on the
        /// shop only when no error is already recorded there.
        /// </summary>
        public string CheckShop(ShopViewEntity shop)
        {
            string result = CheckDefault(shop);
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }

            result = CheckYHDShop(shop);

            object error;
            if (!string.IsNullOrEmpty(result) && string.IsNullOrEmpty(shop.GetError(out error)))
            {
                shop.SetErrInfo(result, null);
            }
            return result;
        }

        #endregion

        #region 私有方法
        /// <summary>
        /// The login domain is read from configuration on each access.
        /// </summary>
        private string LoginDomainName { get { return AppConfig.GetConfig("AppConfig", "Domain", "Login"); } }
        /// <summary>
        /// Local time minus the API client's TIME_SPAN offset. If reading it throws, the message is
        /// logged and plain local time is used.
        /// </summary>
        private DateTime NowTime
        {
            get
            {
                DateTime now = DateTime.Now;
                try
                {
                    now = DateTime.Now - Ixvonex.Api.DefaultIxvonexClient.TIME_SPAN;
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex.Message);
                    now = DateTime.Now;
                }
                return now;
            }
        }

        #region 检查店铺信息
        /// <summary>
        /// Only the auth code is required here. The subscription check passes isCheck = true to
        /// GetShopOrderInfo, which passes it on to the client factory for saved shops.
        /// </summary>
        private string CheckYHDShop(ShopViewEntity shop)
        {
            string result = string.Empty;
            if (string.IsNullOrEmpty(shop.AuthCode))
            {
                result = "请获取并填写授权码";
                shop.SetErrInfo(result, "AuthCode");
                return result;
            }

            //对易掌柜一号店客户端用户验证服务
            bool isOk = GetShopOrderInfo(shop, true);
            if (!isOk)
            {
                // Every failure inside GetShopOrderInfo (no client, null response, API error,
                // missing or different app) gives this same not-ordered message. The specific
                // reason appears only in the log.
                result = "未订购易掌柜一号店服务或订购的服务已过期" + Environment.NewLine + "请先订购易掌柜一号店服务";
            }

            object error;
            if (!string.IsNullOrEmpty(result) && string.IsNullOrEmpty(shop.GetError(out error)))
            {
                shop.SetErrInfo(result, null);
            }
            return result;
        }

        /// <summary>
        /// Overload with isCheck set to false.
        /// </summary>
        public bool GetShopOrderInfo(ShopViewEntity shop)
        {
            return GetShopOrderInfo(shop, false);
        }
        /// <summary>
        /// Returns true only when the app record comes back with AppId 4721. A null shop, an empty
        /// auth code or a null client give false before any request is made.
        /// </summary>
        public bool GetShopOrderInfo(ShopViewEntity shop, bool isCheck)
        {
            if (shop == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(shop.AuthCode))
            {
                return false;
            }
            DefaultYHDClientExtend client = null;
            // A shop with ShopId 0 gets its client from the auth code alone. Any other shop gets
            // it by id, with isCheck passed through.
            if (shop.ShopId == 0)
            {
                client = DefaultYHDClientExtendFactory.GetYHDClient(shop.AuthCode);
            }
            else
            {
                client = DefaultYHDClientExtendFactory.GetYHDClient(shop.ShopId, isCheck);
            }
            if (client == null)
            {
                return false;
            }

            SbyUserAppGetRequest request = new SbyUserAppGetRequest();
            request.Id = shop.UserId;
            // The user type is taken from Remark. A Remark that converts to 0 is sent as type 1.
            request.UserType = DataConvert.ToInt(shop.Remark);
            if (request.UserType == 0)
            {
                request.UserType = 1;
            }

            // The auth code is passed again with the request.
            SbyUserAppGetResponse response = client.Execute<SbyUserAppGetResponse>(request, shop.AuthCode);
            if (response == null)
            {
                Log.WriteLog("SbyUserAppGetResponse请求失败,SbyUserAppGetResponse为空");
                return false;
            }
            // When the error list has entries, only the first entry's code and description are
            // logged before returning false.
            if (response.ErrInfoList != null && response.ErrInfoList.ErrDetailInfo != null && response.ErrInfoList.ErrDetailInfo.Count > 0)
            {
                Log.WriteLog("一号店SbyUserAppGetResponse请求错误,errorCode=" + response.ErrInfoList.ErrDetailInfo[0].ErrorCode + ")，" + response.ErrInfoList.ErrDetailInfo[0].ErrorDes);
                return false;
            }

            if (response.FuwuApp == null)
            {
                Log.WriteLog("SbyUserAppGetResponse请求错误，response.FuwuApp == null");
                return false;
            }
            // Any app id other than 4721 returns false without logging.
            if (DataConvert.ToInt(response.FuwuApp.AppId) == 4721)
            {
                shop.OrderDeadLine = DataConvert.ToDateTime(response.FuwuApp.ExpireDate);
                // With the adjusted now, a deadline 1 day ahead gives state 2 and one 30 days
                // ahead gives state 1.
                if ((shop.OrderDeadLine - NowTime).TotalDays <= 3)
                {
                    shop.OrderState = 2;
                }
                else if (shop.OrderDeadLine > NowTime)
                {
                    shop.OrderState = 1;
                }
                else
                {
                    shop.OrderState = 0;
                }
                // This path always sets the standard-version label. OrderVerNum is not touched.
                shop.OrderVer = "标准版";
                return true;
            }
            return false;
        }

        /// <summary>
        /// Login-based check: logs in, stores the sequence, and queries the subscription for
        /// YHDServiceCode. Returns empty on success or a user message for each failure path.
        /// </summary>
        private string CehckYHDApp(ShopViewEntity shop)
        {
            string result = string.Empty;

            LoginRequest request = new LoginRequest(LoginDomainName);
            request.UserName = shop.SsUserName;
            // The password goes through MD5Crypt.Encrypt before being sent.
            request.Password = Renrafen.CommonUtil.MD5Crypt.Encrypt(shop.SsPwd);
            LoginResponse response = request.GetResponse();
            if (response != null && response.IsOk)
            {
                string sequence = response.Sequence;
                shop.SsSequence = sequence;
                GetUserServiceResponse getUserServiceR = UserService.GetUserService(sequence, YHDServiceCode, string.Empty, false);
                if (getUserServiceR != null && getUserServiceR.IsError)
                {
                    // Error code 1006 gets the not-ordered message and returns at once. Other
                    // service errors keep the server message with a prompt to press save again.
                    if (getUserServiceR.ErrorCode == "1006")//没有订购此服务
                    {
                        result = "该云帆账号未订购易掌柜一号店服务或订购的服务已过期" + Environment.NewLine + "请先订购易掌柜一号店服务";
                        return result;
                    }
                    result = getUserServiceR.ErrorMessage + ",请重新单击“保存”按钮";
                }
                else if (getUserServiceR != null)//成功则保存店铺信息，并返回
                {
                    shop.OrderDeadLine = DataConvert.ToDateTime(getUserServiceR.ExpiryDate);
                    if ((shop.OrderDeadLine - NowTime).TotalDays <= 3)
                    {
                        shop.OrderState = 2;
                    }
                    else if (shop.OrderDeadLine > NowTime)
                    {
                        shop.OrderState = 1;
                    }
                    else
                    {
                        shop.OrderState = 0;
                    }
                    shop.OrderVerNum = DataConvert.ToInt(getUserServiceR.VersionNum);
                    // A version number of 0 gets the trial label and is stored as 1. Any other
                    // number gets the standard label.
                    if (shop.OrderVerNum == 0)
                    {
                        shop.OrderVer = "试用版";
                        shop.OrderVerNum = 1;
                    }
                    else
                    {
                        shop.OrderVer = "标准版";
                    }
                }
                else
                {
                    return "校验云帆账号和密码时出现网络异常，请检查您的网络能否链接上云帆服务器" + Environment.NewLine + "（可以在IE浏览器中测试一下能否打开云帆官网）";
                }
            }
            else
            {
                if (response != null && response.IsError)
                {
                    int subErrorCode = DataConvert.ToInt(response.SubErrorCode);
                    // A positive sub error code with a non-empty sub message is reworded to name
                    // the account and password fields, and a re-entry prompt is added.
                    if (subErrorCode > 0)
                    {
                        result = response.SubErrorMessage;
                        if (!string.IsNullOrEmpty(result))
                        {
                            result = result.Replace("账号", "云帆账号");
                            result = result.Replace("用户名", "云帆账号");
                            result = result.Replace("密码", "云帆密码");
                            result += "。请重新输入云帆账号和密码";
                            return result;
                        }
                    }
                    return "校验云帆账号和密码时出现错误，" + response.ErrorMessage + response.SubErrorMessage;
                }
                else
                {
                    // A null login response, or one neither OK nor flagged as an error, is
                    // reported as a network problem.
                    return "校验云帆账号和密码时出现网络异常，请检查您的网络能否链接上云帆服务器" + Environment.NewLine + "（可以在IE浏览器中测试一下能否打开云帆官网）";
                }
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Service code for the subscription query.
        /// </summary>
        private string YHDServiceCode { get { return "ORDER_YHD"; } }
        #endregion
    }
}
