using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;

namespace Renrafen.Tool.ComModule.ItemCheck.IService
{
    /// <summary>
    /// 检测天猫宝贝服务接口
    /// </summary>
    public interface ICheckTmallService : ICommonServiceBase
    {
        /// <summary>
        /// 检测天猫
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        ValidatorMessage<ValidatorTaobaoEnum> CheckItemTmall(int itemId);
    }
}
