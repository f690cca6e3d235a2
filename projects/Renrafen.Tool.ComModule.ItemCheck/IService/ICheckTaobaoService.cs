using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.DbEntity;

namespace Renrafen.Tool.ComModule.ItemCheck.IService
{
    /// <summary>
    /// 检测淘宝服务接口
    /// </summary>
    public interface ICheckTaobaoService : ICommonServiceBase
    {

        /// <summary>
        /// 检测淘宝
        /// </summary>
        /// <param name="itemId"></param>
        /// <returns></returns>
        ValidatorMessage<ValidatorTaobaoEnum> CheckItemTaobao(int itemId);

    }
}
