/*
 * Holds static settings for one platform's app and picks the key, endpoint and article code for a
 * request. An app key counts as the default when it is empty or equals TbAppKey; any other key
 * selects the transfer URL and ArticleCode. GetOrderVer maps an article code to an edition label
 * and a tier number. Shop lookups use a DAO fetched lazily from ObjectGetter and kept in a static
 * field.
 */
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Service.Cache
{
    internal static class TaobaoAppInfo
    {
        #region App信息
        internal const string DATE_TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
        internal const string TOP_REST_URL = "http://auth.vendor.example/Handlers/TopApiDefaultTopClientHandler.ashx";
        internal const string TOP_DZMD_URL = "http://store.vendor.example/Handlers/TopApiDefaultTopClientHandler.ashx";
        internal const string TOP_REST_TRANS_URL = "http://app.vendor.example/Handlers/TopApiDefaultTopClientHandler.ashx";
        
        /// <summary>
        /// 密码机加解密服务器
        /// </summary>
        internal const string TOP_SECURITY_URL = "https://secure.vendor.example/Handlers/DecryptOrEncryptStr.ashx";

        //V2 标准版
        internal const string ArticleCode = "FW_GOODS-1842408";
        internal const string ArticleCode2 = "FW_GOODS-1842408-v2";
        internal const string ArticleCode3 = "FW_GOODS-1842408-1";
        internal const string ArticleCode4 = "FW_GOODS-1842408-v3";


        /// <summary>
        /// 旧的到账密钥
        /// </summary>
        internal const string TbDZMDAppKey = "YOUR_TB_DZMD_APP_KEY";
        internal const string TbDZMDAppSecret = "YOUR_TB_DZMD_APP_SECRET";

        /// <summary>
        /// 新的到账密钥
        /// </summary>
        internal const string TbNewDZMDAppKey = "YOUR_TB_NEW_DZMD_APP_KEY";
        internal const string TbNewDZMDAppSecret = "YOUR_TB_NEW_DZMD_APP_SECRET";
        

        
        /// <summary>
        /// 旧密钥
        /// </summary>
        internal static string TbOldAppKey = "YOUR_TB_OLD_APP_KEY";
        internal static string TbOldAppSecret = "YOUR_TB_OLD_APP_SECRET";


        //new
        internal static string TbAppKey { get; set; }
        internal static string TbAppSecret { get; set; }
              
        /// <summary>
        /// 获取请求的AppKey
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public static string GetTBAppKey(Renrafen.ToolBox.DbEntity.Sys_shop shop)
        {
            // Uses the shop's own key when the shop exists and has one; otherwise it uses
            // TbAppKey, which is null until assigned.
            if (shop != null &&
               !string.IsNullOrEmpty(shop.Appkey))
            {
                return shop.Appkey;
            }
            else
            {
                return TbAppKey;
            }
        }
        /// <summary>
        /// 获取请求地址AppSecret
        /// </summary>
        /// <param name="shop"></param>
        /// <returns></returns>
        public static string GetTNAppSecret(Renrafen.ToolBox.DbEntity.Sys_shop shop)
        {
            // Same rule for the secret; unlike IxvonexAppInfo.GetAliSeckey, no length check or
            // decryption is applied.
            if (shop != null &&
                !string.IsNullOrEmpty(shop.Appsecret))
            {
                return shop.Appsecret;
            }
            else
            {
                return TbAppSecret;
            }
        }

        private static Renrafen.ToolBox.IDao.IShopSetDao _shopSetDao = null;

        private static Renrafen.ToolBox.DbEntity.Sys_shop GetShopById(int shopId)
        {
            // Resolved on first use and reused by every later lookup.
            if (_shopSetDao == null)
            {
                _shopSetDao = ObjectGetter.GetDao<Renrafen.ToolBox.IDao.IShopSetDao>();
            }
            
            return _shopSetDao.GetShopById(shopId);
            
        }
        public static string GetTBAppKey(int shopid)
        {
            Renrafen.ToolBox.DbEntity.Sys_shop shop = GetShopById(shopid);
            // The shop's key applies only for Sysid 1, 2 or 11; a missing shop or any other Sysid
            // uses TbAppKey. For example, a shop with Sysid 3 and its own key still gets TbAppKey.
            if (shop != null &&
               !string.IsNullOrEmpty(shop.Appkey) &&
                (shop.Sysid == 1 || shop.Sysid == 2 || shop.Sysid ==11)
               )
            {
                return shop.Appkey;
            }
            else
            {
                return TbAppKey;
            }
        }

        public static string GetTBAppKey(string appKey)
        {
            // An argument equal to TbAppKey returns the same string either way, so the branches
            // differ only for empty input, which maps to TbAppKey.
            if (!string.IsNullOrEmpty(appKey) &&
                appKey != TbAppKey
               )
            {
                return appKey;
            }
            else
            {
                return TbAppKey;
            }
        }

        public static string GetTOPURL(string appKey)
        {
            // A non-empty key that differs from TbAppKey goes to TOP_REST_TRANS_URL, and empty
            // input or TbAppKey uses TOP_REST_URL. While TbAppKey is null, every non-empty key
            // takes the first branch.
            if (!string.IsNullOrEmpty(appKey) &&
                appKey != TbAppKey
               )
            {
                return TOP_REST_TRANS_URL;
            }
            else
            {
                return TOP_REST_URL;
            }
        }

        public static string GetArticleCode(string appKey)
        {
            // Follows the same key test as GetTOPURL: custom keys map to ArticleCode, and the
            // default key maps to the other article code.
            if (!string.IsNullOrEmpty(appKey) &&
                appKey != TbAppKey
               )
            {
                return ArticleCode;
            }
            else
            {
                return  "FW_GOODS-1000105028";
            }
        }

        /// <summary>
        /// Known codes set orderVer to an edition label and orderVerNum to 1, 2 or 3. Unknown
        /// codes, ArticleCode among them, leave both ref values as the caller passed them, so
        /// callers should initialise them first.
        /// </summary>
        public static void GetOrderVer(string articleCode, ref string orderVer, ref int orderVerNum)
        {
            switch (articleCode)
            {
                case ArticleCode3:
                    orderVer = "基础版";
                    orderVerNum = 1;
                    break;
                case ArticleCode2:
                    orderVer = "标准版";
                    orderVerNum = 2;
                    break;
                case ArticleCode4:
                    orderVer = "高级版";
                    orderVerNum = 3;
                    break;
                case "FW_GOODS-1000105028-1":
                    orderVer = "标准版";
                    orderVerNum = 2;
                    break;
                case "FW_GOODS-1000105028-v2":
                    orderVer = "高级版";
                    orderVerNum = 3;
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
