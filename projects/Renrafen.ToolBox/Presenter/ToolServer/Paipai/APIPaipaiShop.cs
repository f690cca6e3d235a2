/*
 * Serves the Paipai shop calls of IAPIPaipaiShop by passing each request to the injected
 * IAPIPaipaiShopService and returning whatever response it produces. Nothing is checked or changed
 * in between.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService.ToolServer.Paipai;
using Open.Paipai.Response;
using Open.Paipai.Request;

namespace Renrafen.ToolBox.Presenter.ToolServer.Paipai
{
    class APIPaipaiShop:IAPIPaipaiShop
    {
        private IAPIPaipaiShopService _service = null;
        public APIPaipaiShop(IAPIPaipaiShopService service)
        {
            _service = service;
        }

        /// <summary>
        /// Unlike the evaluation and user calls, these three shop calls take no shop id, so the
        /// service receives only the request object.
        /// </summary>
        public Open.Paipai.Response.ShopCategoryListResponse GetShopCategoryList(Open.Paipai.Request.ShopCategoryListRequest request)
        {
            return _service.GetShopCategoryList(request);
        }

        public Open.Paipai.Response.FreightListResponse GetFreightList(Open.Paipai.Request.FreightListRequest request)
        {
            return _service.GetFreightList(request);
        }

        public Open.Paipai.Response.GetShopInfoResponse GetShopInfo(Open.Paipai.Request.GetShopInfoRequest request)
        {
            return _service.GetShopInfo(request);
        }
    }
}
