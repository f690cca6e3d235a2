/*
 * Declares two picture-space calls, one that uploads a picture and one that lists its categories.
 * Both take a request and a shopId and return the paired Top.Api response.
 */
using Top.Api.Request;
using Top.Api.Response;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService.ToolServer.Taobao
{
    interface IAPITaobaoPictureService :IServiceBase
    {
        /// <summary>
        /// 上传商品到图片空间
        /// </summary>
        PictureUploadResponse UploadPicture(PictureUploadRequest request, int shopId);

        /// <summary>
        /// 淘宝图片空间的目录列表
        /// </summary>
        PictureCategoryGetResponse GetPictureCategory(PictureCategoryGetRequest request, int shopId);
    }
}
