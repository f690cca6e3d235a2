/*
 * Gates the Taobao picture-space calls by app key before delegating them to the injected
 * IAPITaobaoPictureService. Both calls look up the shop's key with GetTBAppKey. If it equals
 * either of the two listed strings, they return a locally built response with ErrCode "00" and the
 * permission message. Otherwise the service's response is returned unchanged.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService.ToolServer.Taobao;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.Presenter.ToolServer.Taobao
{
    class APITaobaoPicture : IAPITaobaoPicture
    {
        private IAPITaobaoPictureService _aPITaobaoPictureService = null;

        public APITaobaoPicture(IAPITaobaoPictureService aPITaobaoPictureService)
        {
            _aPITaobaoPictureService = aPITaobaoPictureService;
        }




        /// <summary>
        /// 上传一张图片到图片空间。
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public PictureUploadResponse UploadPicture(PictureUploadRequest request, int shopId)
        {
            // A refused upload never reaches the service, so the request is not sent on, and the
            // caller sees only ErrCode and ErrMsg on the returned object.
            if (Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_1" || Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_2")
            {
                return new PictureUploadResponse() { ErrCode = "00", ErrMsg = "当前appkey没有权限" };
            }
            else
            {
                return _aPITaobaoPictureService.UploadPicture(request, shopId);
            }
        }

        /// <summary>
        /// 获取淘宝图片空间目录
        /// </summary>
        /// <param name="request"></param>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public PictureCategoryGetResponse GetPictureCategory(PictureCategoryGetRequest request, int shopId)
        {
            // The category read applies the identical check, so a shop refused for upload is
            // refused here too.
            if (Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_1" || Service.Cache.TaobaoAppInfo.GetTBAppKey(shopId) == "RESTRICTED_APP_KEY_2")
            {
                return new PictureCategoryGetResponse() { ErrCode = "00", ErrMsg = "当前appkey没有权限" };
            }
            else
            {
                return _aPITaobaoPictureService.GetPictureCategory(request, shopId);
            }
        }
    }
}
