using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.ItemCheck.IService
{
    /// <summary>
    /// 检测京东服务接口
    /// </summary>
    public interface ICheckJingDongService : ICommonServiceBase
    {
        /// <summary>
        /// 检测京东
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        ValidatorMessage<ValidatorJingDongEnum> CheckItemJingDong(int itemId);
    }
}
