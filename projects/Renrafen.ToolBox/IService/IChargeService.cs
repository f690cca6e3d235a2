using Renrafen.ToolBox.Common;
namespace Renrafen.ToolBox.IService
{
    /// <summary>
    /// Reads order addresses and version requirements for paid functions.
    /// </summary>
    internal interface IChargeService : IServiceBase
    {
        string GetOrderUrl(int shopId);

        /// <summary>
        /// 判断某个功能需要升级的版本
        /// </summary>
        /// <param name="funCode"></param>
        /// <param name="needVerName"></param>
        /// <returns>true表示需要升级</returns>
        bool NeedOrderHighVer(string funCode, out string needVerName);

        /// <summary>
        /// 是否在白名单内
        /// </summary>
        /// <returns></returns>
        bool InWhiteList();
    }
}
