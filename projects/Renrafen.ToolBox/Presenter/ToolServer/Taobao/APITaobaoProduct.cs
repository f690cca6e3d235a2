/*
 * Forwards Taobao product creation and product image uploads, each with its shop id, to the
 * injected IAPITaobaoProductService and returns that service's responses unchanged. None of the
 * three calls checks the app key.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService.ToolServer.Taobao;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.Presenter.ToolServer.Taobao
{
    class APITaobaoProduct:IAPITaobaoProduct
    {
        private IAPITaobaoProductService _aPITaobaoProductService = null;

        public APITaobaoProduct(IAPITaobaoProductService aPITaobaoProductService)
        {
            _aPITaobaoProductService = aPITaobaoProductService;
        }

        public ProductAddResponse ProductAdd(ProductAddRequest request, int shopId)
        {
            return _aPITaobaoProductService.ProductAdd(request, shopId);
        }

        /// <summary>
        /// Main image uploads and property image uploads go to separate service methods with
        /// different request types, and this layer inspects neither request.
        /// </summary>
        public ProductImgUploadResponse ProductImgUpload(ProductImgUploadRequest request, int shopId)
        {
            return _aPITaobaoProductService.ProductImgUpload(request, shopId);
        }

        public ProductPropimgUploadResponse ProductPropimgUpload(ProductPropimgUploadRequest request, int shopId)
        {
            return _aPITaobaoProductService.ProductPropimgUpload(request, shopId);
        }
    }
}
