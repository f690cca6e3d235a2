/*
 * Holds a fixed app key, secrets and endpoints, and builds the same time-based link password as
 * DYXDCJDDAppInfo.
 */
using System;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Business.Service.Cache
{
    /// <summary>
    /// 快手应用级参数
    /// </summary>
    class KSAppInfo
    {
        /// <summary>
        /// 获取平台打单链接用的密码，规则是基于时间计算
        /// </summary>
        /// <returns>平台打单链接用的密码</returns>
        public static string GetSszgpassword()
        {
            //password,用户密码（不能为空）
            string renrafenPassword = @"<LINK_PASSWORD>";

            string renrafenTimeStr = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime renrafenTime1 = DateTime.Parse(renrafenTimeStr);

            // Time elapsed since midnight of the server's current day: 00:01:30 gives a
            // TotalMinutes of 1.5, which is appended as '1.5' in a culture using '.' as the
            // decimal separator.
            TimeSpan tsRenrafen = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(renrafenTime1);

            return renrafenPassword + tsRenrafen.TotalMinutes.ToString();
        }

        internal static string AppKey = @"<KS_APP_KEY>"; //授权用，快手开放平台中应用的appkey
        internal static string AppSecret = @"<KS_APP_SECRET>";//授权用，快手开放平台中应用的appsecret
        internal static string SignSecret = @"<KS_SIGN_SECRET>";
     
        internal static string ReqURL = @"https://open.kwaixiaodian.com";

        //内部应用插件  
        internal static string authCodeUrl = @"http://plugin.example/api/ShopAuthCodeHandler.ashx";

    }
}
