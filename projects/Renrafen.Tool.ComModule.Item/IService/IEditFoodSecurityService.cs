using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Item.IService
{
    /// <summary>
    /// IEditFoodSecurityService 编辑食品安全服务接口
    /// </summary>
    public interface IEditFoodSecurityService : ICommonServiceBase
    {
        /// <summary>
        /// GetIsSHoeFoodSecurityBySortId 根据系统类型得到是否是鞋的食品安全
        /// </summary>
        /// <param name="sortId">系统类型</param>
        /// <returns>是否鞋食品安全</returns>
        bool GetIsSHoeFoodSecurityBySortId(int sortId);
    }
}
