using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.ItemCheck.IService
{
    /// <summary>
    /// 检测阿里巴巴服务接口
    /// </summary>
    public interface ICheckIxvonexService : ICommonServiceBase
    {
        /// <summary>
        /// 检测阿里巴巴
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        ValidatorMessage<ValidatorIxvonexEnum> CheckItemIxvonex(int itemId);
    }
}
