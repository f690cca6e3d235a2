/*
 * Holds static settings for one platform's app: replaceable request and callback URLs, settable
 * keys and secrets for three app variants, and helpers that choose a key or secret for each
 * request. The URL properties are plain wrappers over static fields, so assigning one changes it
 * for every later caller in the process. The helpers prefer a value from the caller or from a shop
 * record and fall back to AliAppKey or AliSeckey.
 */
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Service.Cache
{
    internal static class IxvonexAppInfo
    {
        #region Ali_App秘钥信息
        /// <summary>
        /// 密码
        /// </summary>
        internal const string SSZGPASSWORD = "YOUR_LOCAL_PASSWORD"; //密码 本地加密码
        /// <summary>
        /// These static fields start with built-in defaults and change only through the matching
        /// properties below.
        /// </summary>
        private static string _ordiRequestUrl = "http://gw.open.1688.com/openapi/param2/1/cn.ixvonex.open/";
        private static string _requestUrl = "http://app.vendor.example/Handlers/DefaultIxvonexClientHandler.ashx";
        internal static string OrdiRequestUrl
        {
            get { return _ordiRequestUrl; }
            set
            {
                _ordiRequestUrl = value;
            }
        }
        internal static string RequestUrl
        {
            get { return _requestUrl; }
            set
            {
                _requestUrl = value;
            }
        }

        private static string _callbackUrl = "http://auth.vendor.example/Albb.aspx";
        internal static string CallbackUrl
        {
            get { return _callbackUrl; }
            set
            {
                _callbackUrl = value;
            }
        }

        private static string _newcallbackUrl = "https://secure.vendor.example/NewAlbb.aspx"; 
        internal static string NewCallbackUrl
        {
            get { return _newcallbackUrl; }
            set
            {
                _newcallbackUrl = value;
            }
        }


        private static string _alic2mcallbackUrl = "https://app.vendor.example/AlC2M.aspx";
        internal static string AliC2MCallbackUrl
        {
            get { return _alic2mcallbackUrl; }
            set
            {
                _alic2mcallbackUrl = value;
            }
        }
        private static string _c2mRequestUrl = "http://app.vendor.example/Handlers/DefaultAliC2MClientHandler.ashx";
        internal static string C2MRequestUrl
        {
            get { return _c2mRequestUrl; }
            set
            {
                _c2mRequestUrl = value;
            }
        }
        /// <summary>
        ///  Key
        /// </summary>
        internal static string AliAppKey { get; set; }
        /// <summary>
        /// 密码
        /// </summary>
        internal static string AliSeckey { get; set; }

        /// <summary>
        ///  新Key
        /// </summary>
        internal static string NewAliAppKey { get; set; }
        /// <summary>
        /// 新密码
        /// </summary>
        internal static string NewAliSeckey { get; set; }

        /// <summary>
        /// Ali_c2m 应用的key
        /// </summary>
        internal static string AliC2MAppKey { get; set; }
        /// <summary>
        /// Ali_c2m 应用的密钥
        /// </summary>
        internal static string AliC2MSeckey { get; set; }

        /// <summary>
        /// 获取请求的AppKey
        /// </summary>
        /// <param name="appkey"></param>
        /// <returns></returns>
        public static string GetAliAppKey(string appkey)
        {
            // Any non-empty argument wins; null or empty falls back to AliAppKey, which stays null
            // until something assigns it.
            if (!string.IsNullOrEmpty(appkey))
            {
                return appkey;
            }
            else {
                return AliAppKey;
            }
        }

        /// <summary>
        /// 获取请求的AppKey
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public static string GetAliAppKey(Renrafen.ToolBox.DbEntity.Sys_shop shop)
        {
            // A non-null shop always supplies the key, even when its Appkey is empty; only a null
            // shop uses AliAppKey.
            if (shop != null)
            {
                return shop.Appkey;
            }
            else
            {
                return AliAppKey;
            }
        }
        /// <summary>
        /// 获取请求的AppSecret
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public static string GetAliSeckey(Renrafen.ToolBox.DbEntity.Sys_shop shop)
        {
            if (shop != null)
            {
                // A secret of exactly 11 characters is used as stored, and any other length,
                // including empty, is passed to RijndaelCrypt.DecryptTo. For example, a
                // 32-character stored value goes through decryption, while an 11-character one is
                // returned unchanged.
                if (!string.IsNullOrEmpty(shop.Appsecret) && shop.Appsecret.Length == 11)
                {
                    return shop.Appsecret;
                }
                else {
                    return Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(shop.Appsecret);                
                }
            }
            else
            {
                return AliSeckey;
            }
        }
        /// <summary>
        /// 获取请求的AppSecret
        /// </summary>
        /// <param name="appsecret"></param>
        /// <returns></returns>
        public static string GetAliSeckey(string appsecret)
        {
            // Same length rule as the shop overload, except that an empty argument falls back to
            // AliSeckey instead of being decrypted.
            if (!string.IsNullOrEmpty(appsecret))
            {
                if (appsecret.Length == 11)
                {
                    return appsecret;
                }
                else {
                    return Renrafen.CommonUtil.RijndaelCrypt.DecryptTo(appsecret);  
                }
            }
            else
            {
                return AliSeckey;
            }
        }
        #endregion
    }
}
