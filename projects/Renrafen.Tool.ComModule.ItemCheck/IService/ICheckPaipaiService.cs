using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.DbEntity;

namespace Renrafen.Tool.ComModule.ItemCheck.IService
{
    /// <summary>
    /// 检测拍拍宝贝服务接口
    /// </summary>
    public interface ICheckPaipaiService : ICommonServiceBase
    {
        /// <summary>
        /// 检测拍拍
        /// </summary>
        /// <param name="itemId">宝贝Id</param>
        /// <returns></returns>
        ValidatorMessage<ValidatorPaipaiEnum> CheckItemPaipai(int itemId);
    }
}
