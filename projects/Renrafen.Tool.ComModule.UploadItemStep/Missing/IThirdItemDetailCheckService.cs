// Renrafen.Tool.ComModule.UploadItemStep.IService.IThirdItemDetailCheckService: the detail-check step's service, which its presenters take and the Tmall step's ThirdItemDetailCheckService implements; it has no members of its own.
namespace Renrafen.Tool.ComModule.UploadItemStep.IService
{
    /// <summary>
    /// 商品详情检测服务。
    /// </summary>
    public interface IThirdItemDetailCheckService : Renrafen.ToolBox.Common.ICommonServiceBase
    {
    }
}
