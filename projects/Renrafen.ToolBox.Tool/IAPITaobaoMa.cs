namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// 淘宝码接口（外壳程序的 APITaobaoMa 实现它）
    /// </summary>
    public interface IAPITaobaoMa
    {
        /// <summary>
        /// 生成包裹码（返回其二维码图片链接）
        /// </summary>
        Top.Api.Response.MaPackcodeCreateResponse MaPackcodeCreate(Top.Api.Request.MaPackcodeCreateRequest request, int shopId);
    }

    /// <summary>
    /// 天猫商品相关接口（外壳程序的 APITaobaoProduct 实现它，目前没有成员）
    /// </summary>
    public interface IAPITaobaoProduct
    {
        Top.Api.Response.ProductAddResponse ProductAdd(Top.Api.Request.ProductAddRequest request, int shopId);
        Top.Api.Response.ProductImgUploadResponse ProductImgUpload(Top.Api.Request.ProductImgUploadRequest request, int shopId);
        Top.Api.Response.ProductPropimgUploadResponse ProductPropimgUpload(Top.Api.Request.ProductPropimgUploadRequest request, int shopId);
    }
}
