/*
 * Holds the SMS app key and secret as process-wide settable properties; both stay null until
 * assigned elsewhere.
 */
using Renrafen.ToolBox.Tool;
namespace Renrafen.ToolBox.Service.Cache
{
    internal static class SMSAPPInfo
    {
        #region App信息 
        /// <summary>
        /// 短信应用Key
        /// </summary>
        internal static string SmsAppKey { get; set; }

        /// <summary>
        /// 短信应用密钥
        /// </summary>
        internal static string SmsSeckey { get; set; }
        #endregion
    }
}
