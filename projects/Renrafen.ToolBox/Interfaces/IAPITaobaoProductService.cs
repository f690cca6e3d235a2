using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService.ToolServer.Taobao
{
    /// <summary>
    /// API服务接口（APITaobaoProductService 所实现的成员）
    /// </summary>
    interface IAPITaobaoProductService : IServiceBase
    {
        Top.Api.Response.ProductAddResponse ProductAdd(Top.Api.Request.ProductAddRequest request, int shopId);
        Top.Api.Response.ProductImgUploadResponse ProductImgUpload(Top.Api.Request.ProductImgUploadRequest request, int shopId);
        Top.Api.Response.ProductPropimgUploadResponse ProductPropimgUpload(Top.Api.Request.ProductPropimgUploadRequest request, int shopId);

    }
}
