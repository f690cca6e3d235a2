/*
 * Holds static settings for one platform's app: callback, token and order-request URLs as mutable
 * fields, and an item code, app key and secret that stay null until assigned elsewhere.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common; 
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Service.Cache
{
    internal static class WMAppInfo
    {
        #region App信息 
        internal static string CallbackUrl = "http://app.vendor.example/wm.aspx";
        internal static string TokenUrl = "https://dopen.weimob.com/fuwu/b/oauth2/token?";
        internal static string RequestUrl = "https://dopen.weimob.com/api/1_0/wangpu/Order/Get?";
        internal static string ItemCode { get; set; }

        internal static string WMAppKey { get; set; }
        internal static string WMAppSecret { get; set; }
        #endregion
    }
}
