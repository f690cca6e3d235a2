/*
 * Stores static settings for one platform's app: app and OAuth identifiers that stay null until
 * assigned, and two charge item IDs that are mutable fields rather than constants.
 */
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Service.Cache
{
    internal static class PaipaiAppInfo
    {
        #region App信息
        internal static string PpAppId { get; set; }
        internal static string AppOAuthID { get; set; }
        internal static string AppOAuthkey { get; set; }
        internal static int ChargeItemId = 2680;

        /// <summary>
        /// 高级版本隔离的商品ID
        /// </summary>
        internal static int HighChargeItemId = 4225;
        #endregion
    }
}
