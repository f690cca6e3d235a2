using Open.Paipai.Business;
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Service.Cache;

namespace Renrafen.ToolBox.Service.ToolServer.Paipai
{
    /// <summary>
    /// 拍拍接口的调用凭证：应用的授权ID + 卖家QQ号 + 卖家授权码
    /// </summary>
    internal static class PaiPaiTokenGetter
    {
        /// <summary>
        /// 由卖家QQ号和授权码组成凭证
        /// </summary>
        public static string CreatePaiPaiToken(string uin, string accessToken)
        {
            return "appOAuthID=" + PaipaiAppInfo.AppOAuthID + "&uin=" + uin + "&accessToken=" + accessToken;
        }

        /// <summary>
        /// 网店的凭证（授权码取自网店保存的加密授权码）
        /// </summary>
        public static string GetPaiPaiToken(Sys_shop shop)
        {
            return CreatePaiPaiToken(shop.Username, RijndaelCrypt.DecryptTo(shop.Authcode));
        }

        /// <summary>
        /// 校验授权码：以卖家QQ号和授权码查询本应用的订购关系，接口报错即授权码不可用（errCode 为接口错误码，
        /// 如 1008、8195、1267 未订购，1251 订购已过期）
        /// </summary>
        public static bool AuthCodeIsRight(string uin, string accessToken, out int errCode)
        {
            errCode = 0;
            GetSubscribeListRequest request = new GetSubscribeListRequest()
            {
                AppId = DataConvert.ToInt(PaipaiAppInfo.PpAppId),
                UserUin = DataConvert.ToLong(uin)
            };
            GetSubscribeListResponse response = new Appstore().GetSubscribeList(request, CreatePaiPaiToken(uin, accessToken));
            if (response == null)
            {
                return false;
            }
            if (response.IsError)
            {
                errCode = DataConvert.ToInt(response.ErrCode);
                Log.WriteLog("校验拍拍授权码失败，" + response.ErrCode + response.ErrMsg);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 不需要卖家授权的公开接口用的凭证
        /// </summary>
        public static string GetPaiPaiTokenWithNoAuth()
        {
            return CreatePaiPaiToken(string.Empty, string.Empty);
        }
    }

    /// <summary>
    /// 平台（Sys_shop.Sysid）
    /// </summary>
    internal enum SysPlateform
    {
        Paipai = 2
    }

    /// <summary>
    /// 订购状态（Sys_shop.OrderState）：0 未订购或已到期
    /// </summary>
    internal enum PlateformOrder
    {
        Order = 1,
        AboutToExpire = 2
    }
}
