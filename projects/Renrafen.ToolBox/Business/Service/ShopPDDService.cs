// Pinduoduo shop service (split from ShopServices.cs so it can be left out while the Pinduoduo SDK
// (OBLALIA) has no client): the pasted authorization code is exchanged for the access token.
using System;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.Business.Service.ToolServer.PDD;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    /// <summary>
    /// 拼多多网店服务：授权码换取令牌、刷新令牌
    /// Pinduoduo shops: the pasted authorization code is exchanged for the access token, which can
    /// be refreshed with the refresh token.
    /// </summary>
    class ShopPDDService : ShopService, IShopPDDService
    {
        public ShopPDDService(IShopSetDao shopSetDao) : base(shopSetDao) { }

        /// <summary>
        /// 基本检查（账号、名称、重复）；授权码由界面换成令牌（AppKey），界面自己检查
        /// </summary>
        public string CheckShop(ShopViewEntity shop)
        {
            return CheckDefault(shop);
        }

        public void PddPopAuthTokenCreate(string code, out string userName, out string token,
          out bool needOrder, out string errMsg, out DateTime expires_in, out string refresh_token,
          out DateTime re_expires_in, out string userId)
        {
            userId = string.Empty;
            userName = string.Empty;
            token = string.Empty;
            needOrder = false;
            errMsg = string.Empty;
            re_expires_in = DateTime.MinValue;
            expires_in = DateTime.MinValue;
            refresh_token = string.Empty;
            try
            {
                DefaultPDDClientExtend client = new DefaultPDDClientExtend(PddAppInfo.TransRequestUrl, "YOUR_PDD_CLIENT_ID", "YOUR_PDD_CLIENT_SECRET", string.Empty, GetSszgpassword());
                OBLALIA.Request.PddPopAuthTokenCreateRequest request = new OBLALIA.Request.PddPopAuthTokenCreateRequest();
                request.code = code;
                OBLALIA.Response.PddPopAuthTokenCreateResponse response = client.ExecuteWithRetryTime(request);
                if (response != null && response.PopAuthTokenCreateResponse != null)
                {
                    needOrder = true;
                    token = response.PopAuthTokenCreateResponse.Access_Token;
                    userName = response.PopAuthTokenCreateResponse.Owner_Name;
                    userId = response.PopAuthTokenCreateResponse.Owner_Id;
                    re_expires_in = DateTime.Now.AddSeconds(DataConvert.ToDouble(response.PopAuthTokenCreateResponse.Refresh_Token_Expires_In));
                    expires_in = DateTime.Now.AddSeconds(DataConvert.ToDouble(response.PopAuthTokenCreateResponse.Expires_In));
                    refresh_token = response.PopAuthTokenCreateResponse.Refresh_Token;
                }
                else
                {
                    errMsg = "调用授权接口报错";
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
                errMsg = "调用授权接口报错";
            }
        }

        public void pddPopAuthTokenRefresh(string refreshToken, out string token,
            out string errMsg, out DateTime expires_in, out string refresh_token, out string userId)
        {
            token = string.Empty;
            errMsg = string.Empty;
            expires_in = DateTime.MinValue;
            refresh_token = string.Empty;
            userId = string.Empty;
            OBLALIA.Response.PddPopAuthTokenRefreshResponse response = DefaultPDDClientExtendFactory.pddPopAuthTokenRefresh(refreshToken);
            if (response == null || response.Response == null)
            {
                errMsg = "刷新授权失败，请重新获取授权码";
                return;
            }
            token = response.Response.access_token;
            refresh_token = response.Response.refresh_token;
            userId = response.Response.owner_id;
            expires_in = DateTime.Now.AddSeconds(DataConvert.ToDouble(response.Response.expires_in));
        }

        private static string GetSszgpassword()
        {
            string sszgpassword = "YOUR_PASSWORD_SALT";
            DateTime zeroTime = DateTime.Parse(Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00");
            TimeSpan ts = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(zeroTime);
            return sszgpassword + ts.TotalMinutes.ToString();
        }
    }
}
