/*
 * Holds the same time-based link password and MD5 signing logic as a companion class, together
 * with static settings for the Meituan takeaway open API. These are the app key, two secrets, the
 * gateway URL, a system id, an auth-code handler URL and a service code.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Business.Service.Cache
{
    class GALLATORInfo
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

            // Subtracting midnight from TaobaoTime yields the time of day. The password suffix
            // therefore rises from 0 just after midnight to under 1440 before the next midnight.
            TimeSpan tsRenrafen = Renrafen.ToolBox.Tool.ToolServer.Taobao.TaobaoTime.Subtract(renrafenTime1);

            return renrafenPassword + tsRenrafen.TotalMinutes.ToString();
        }


        /// <summary>
        /// 生成访问签名
        /// </summary>
        /// <param name="sigstring">未编码前的签名串</param>
        /// <returns>签名结果</returns>
        public static string createSign(string sigstring)
        {
            MD5 md5 = MD5.Create();
            byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(sigstring));
            StringBuilder result = new StringBuilder();
            foreach (byte b in bytes)
            {
                // Each byte is padded to two hex digits, so byte 5 gives 05. This turns the
                // 16-byte MD5 hash into 32 lowercase characters.
                string hex = b.ToString("x");
                if (hex.Length == 1)
                {
                    result.Append("0");
                }
                result.Append(hex);
            }

            return result.ToString();

        }

        internal static string AppKey = @"<MT_APP_KEY>";  //查询餐厅用 基础插件
        internal static string AppAutoSecret = @"<MT_APP_AUTO_SECRET>";//查询餐厅用 基础插件
        internal static string AppSecret = "<MT_APP_SECRET>";
      
        internal static string RequestURL = @"https://waimaiopen.meituan.com/api/v1/gw";
        internal static int SysId = 61;
        internal static string authCodeUrl = @"http://plugin.example/api/ShopAuthCodeHandler.ashx";
        internal static string ServiceCode = "THHDY";
    }
}
