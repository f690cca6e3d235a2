/*
 * Collects static settings for one platform's app: constant keys and a secret, request, relay,
 * auth-code and decryption endpoints, a sign key, and a time-based password builder. The URL
 * fields are mutable statics, so an assignment anywhere changes them for all later requests.
 */
using System;
using Renrafen.ToolBox.Tool;


namespace Renrafen.ToolBox.Service.Cache
{
    public class PddAppInfo
    {
        internal const string appkey = "YOUR_PDD_APP_KEY";
        internal const string appSecret = "YOUR_PDD_APP_SECRET";

        internal const string pdddzmdappKey = "YOUR_PDD_DZMD_APP_KEY";

        internal static string OrgName { get; set; }

        /// <summary> 是否替换Url
        /// 
        /// </summary>
        public static bool IsTurnRenrafenUrl = false;


        /// <summary>
        /// TransRequestUrl points at a relay handler while RequestUrl is the platform gateway;
        /// RenrafenRequestUrl starts empty.
        /// </summary>
        internal static string TransRequestUrl = "http://relay.vendor.example/Handlers/DefaultPDDClientHandler.ashx";
        internal static string RequestUrl = "https://gw-api.pinduoduo.com/api/router";
        internal static string RenrafenRequestUrl = "";

        /// <summary>
        /// Builds the prefix plus the minutes since midnight on the TaobaoTime clock; for example,
        /// 12:00:00 gives the prefix followed by 720.
        /// </summary>
        public static string GetSszgpassword()
        {
            string str = "YOUR_PASSWORD_PREFIX";
            string NowDate = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.ToString("yyyy-MM-dd") + " 00:00:00";
            DateTime JZTime = DateTime.Parse(NowDate);
            //计算相差的分钟数
            TimeSpan difference = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(JZTime);
            return str + difference.TotalMinutes.ToString();
        }

        internal static string AuthCodeUrl = "http://token.vendor.example/api/PDDAuthHandler.ashx";
        internal static string SignKey = "YOUR_PDD_SIGN_KEY";

        //解密
        internal static string DecryptUrl = "http://decrypt.vendor.example/pdd/control/decrypt/v1/receiverPhone";
        //获取clientCode
        internal static string GetCodeUrl = "http://decrypt.vendor.example/pddDecrypt/getClientCode";
        //获取verifyAuthToken
        internal static string GetVerifyTokenUrl = "http://decrypt.vendor.example/pddDecrypt/getVerifyAuthToken";

    }
}
