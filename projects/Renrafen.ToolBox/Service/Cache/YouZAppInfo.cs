/*
 * Holds static settings for one platform's app: constant OAuth and token-service URLs, an empty
 * article code, a settable key and secret, and a computed password.
 */
using System;
using Renrafen.ToolBox.Tool;


namespace Renrafen.ToolBox.Service.Cache
{
    /// <summary>
    /// Garrerix settings. GetsszgPassword is a property but returns a different value each time it is
    /// read.
    /// </summary>
    internal static class YouZAppInfo
    {
        #region YouZ_App信息
        internal const string YouZ_REST_URL = "http://open.koudaitong.com/api/oauthentry?";
        internal const string YouZ_Svrice_Url = "http://token.vendor.example/api/YzGetOrSaveTokenHandler.ashx";
        internal const string ArticleCode = ""; 
        internal static string YouZAppKey { get; set; }
        internal static string YouZAppSecret { get; set; }
        internal static string GetsszgPassword
        {
            get
            {
                // The prefix is followed by the minutes since midnight on the TaobaoTime clock,
                // fractions included; for example, 08:15:30 gives 495.5.
                string str = "YOUR_PASSWORD_PREFIX";
                string NowDate = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
                DateTime JZTime = DateTime.Parse(NowDate);
                //计算相差的分钟数
                TimeSpan difference = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(JZTime);
                return str + difference.TotalMinutes.ToString();
            }
        }
        #endregion
    }
}
