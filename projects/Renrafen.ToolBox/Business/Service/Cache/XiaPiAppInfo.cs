/*
 * Holds a fixed app key and secret as static fields.
 */
namespace Renrafen.ToolBox.Business.Service.Cache
{
    public class XiaPiAppInfo
    {
        internal static string AppKey = @"<DOUYIN_APP_KEY>";
        internal static string AppSecret = @"<DOUYIN_APP_SECRET>";
    }
}
