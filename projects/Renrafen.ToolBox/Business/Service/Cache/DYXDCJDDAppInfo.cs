/*
 * Keeps fixed app credentials and endpoint URLs. It also builds a time-based link password by
 * appending, to a fixed prefix, the minutes elapsed since midnight of the server's current time.
 */
using System;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Business.Service.Cache
{
    /// <summary>
    /// 抖音关闭-精店长打单-应用插件
    /// </summary>
    class DYXDCJDDAppInfo
    {
        /// <summary>
        /// 获取平台打单链接用的密码，规则是基于时间计算
        /// </summary>
        /// <returns>平台打单链接用的密码</returns>
        public static string GetSszgpassword()
        {
            //password,用户密码（不能为空）
            string renrafenPassword = @"<LINK_PASSWORD>";

            // Midnight of the server's current day is rebuilt by formatting the date and parsing
            // it back.
            string renrafenTimeStr = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime renrafenTime1 = DateTime.Parse(renrafenTimeStr);

            TimeSpan tsRenrafen = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(renrafenTime1);

            // TotalMinutes is fractional and is formatted with the current culture: at 08:30:15
            // the suffix is '510.25' where '.' is the decimal separator.
            return renrafenPassword + tsRenrafen.TotalMinutes.ToString();
        }

        internal static string AppKey = @"<DOUYIN_APP_KEY>"; //抖音授权-AppKey
        internal static string AppSecret = @"<DOUYIN_APP_SECRET>"; //抖音授权-AppSecret
        internal static string Application_AppKey = @"<DOUYIN_PRINT_APP_KEY>"; //抖音精店长打单
        internal static string Application_AppSecret = @"<DOUYIN_PRINT_APP_SECRET>"; //抖音精店长打单
        internal static string ReqURL = @"https://openapi.jinritemai.com";
        //内部应用插件
        internal static string authCodeUrl = @"http://plugin.example/api/ShopAuthCodeHandler.ashx";
        internal static string AuthOrderUrl = @"http://plugin.example/api/DouYinAuthGetHandler.ashx";
    }
}
