using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ItemCheck.IService
{
    /// <summary>
    /// 检测宝贝信息服务接口
    /// </summary>
    public interface IItemCheckService : ICommonServiceBase
    {
        /// <summary>
        /// 检查宝贝
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        string CheckItem(int itemId);
    }
}
