/*
 * Collects static keys, secrets and endpoints for a third-party shop platform and its
 * authorization handlers, and builds an API password that changes through the day. GetSszgpassword
 * reads the current time from the Taobao clock and measures the minutes since midnight of that
 * day. It appends that number to a fixed password string.
 */
using System;
using Renrafen.ToolBox.Business.Service;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using static Renrafen.ToolBox.Tool.ToolServer;



namespace Renrafen.ToolBox.Business.Service.Cache
{
    /// <summary>
    /// 第三方平台的相关信息
    /// </summary>
    internal class MELLEDORAppInfo
    {

        /// <summary>
        /// 接口验证密钥
        /// </summary>
        public static string GetSszgpassword()
        {
            string ssszgpassword = "YOUR_API_PASSWORD";
            //获取时间戳
            DateTime time = Taobao.TaobaoTime;
            // Rebuilding the date with a zero time of day gives midnight of the same day that the
            // clock reported.
            string _time = time.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime dateTime = DateTime.Parse(_time);
            TimeSpan date = time.Subtract(dateTime);
            // At 10:30:15 the span is 630.25 minutes, so the result is the fixed string followed
            // by "630.25". The number is formatted with the current culture, so the decimal
            // separator can differ between machines.
            return ssszgpassword + date.TotalMinutes.ToString();
        }

        /// <summary> 
        /// appkey 
        /// </summary> 
        internal static string AppKey = "YOUR_APP_KEY"; 

        /// <summary> 
        /// appsecret  
        /// </summary> 
        internal static string AppSecret = "YOUR_APP_SECRET";
        
        /// <summary> 
        /// 应用appkey
        /// </summary> 
        internal static string Application_AppKey = "YOUR_APPLICATION_APP_KEY";
        
        /// <summary> 
        /// 应用 appsecret
        /// </summary>
        internal static string Application_AppSecret = "YOUR_APPLICATION_APP_SECRET";

        /// <summary> 
        /// 抖店请求地址(正式环境请参考开放平台文档)
        /// shop/token/create
        /// </summary> 
        internal static string ReqURL = "https://openapi.jinritemai.com";

        /// <summary>
        /// 店铺授权获取shopclientInfo_code
        /// </summary>
        internal static string authCodeUrl = "http://pdd.xingfan.example/api/ShopAuthCodeHandler.ashx";

        /// <summary>
        /// 抖音ShopClientInfo
        /// </summary>
        internal static string AuthOrderUrl = "http://pdd.xingfan.example/api/DouYinAuthGetHandler.ashx";

    }
}
