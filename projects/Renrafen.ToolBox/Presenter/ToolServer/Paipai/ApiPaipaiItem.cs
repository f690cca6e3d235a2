/*
 * Implements IAPIPaipaiItem as a thin layer over IApiPaipaiItemService, forwarding each upload,
 * edit and search call with the same arguments and returning the service's response untouched. The
 * seller-side calls carry a shop id. The plain item lookup and the buyer search pass only the
 * request. The class keeps no state beyond the service reference.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService.ToolServer.Paipai;
using Open.Paipai.Request;
using Open.Paipai.Response;

namespace Renrafen.ToolBox.Presenter.ToolServer.Paipai
{
    class ApiPaipaiItem:IAPIPaipaiItem
    {
        /// <summary>
        /// Injected once through the constructor and shared by every method; no method replaces it.
        /// </summary>
        private IApiPaipaiItemService _service = null;
        public ApiPaipaiItem(IApiPaipaiItemService service)
        {
            _service = service;
        }

        public UploadAddItemResponse UploadAddItem(UploadAddItemRequest request, int shopId)
        {
            return _service.UploadAddItem(request, shopId);
            
        }

        /// <summary>
        /// Each kind of edit (whole item, stock, content, pictures, state) reaches its own service
        /// method, and each of them passes the same shop id along with the request.
        /// </summary>
        public UploadEditItemResponse UploadEditItem(Open.Paipai.Request.UploadEditItemRequest request, int shopId)
        {
            return _service.UploadEditItem(request, shopId);
        }

        public UploadEditItemStockResponse UploadEditItemStock(Open.Paipai.Request.UploadEditItemStockRequest request, int shopId)
        {
            return _service.UploadEditItemStock(request, shopId);
        }

        public Open.Paipai.Response.UploadEditItemContentResponse UploadEditItemContent(Open.Paipai.Request.UploadEditItemContentRequest request, int shopId)
        {
            return _service.UploadEditItemContent(request, shopId);
        }

        public Open.Paipai.Response.UploadEditItemPicResponse UploadEditItemPic(Open.Paipai.Request.UploadEditItemPicRequest request, int shopId)
        {
            return _service.UploadEditItemPic(request, shopId);
        }

        public Open.Paipai.Response.UploadEditItemStateResponse UploadEditItemState(Open.Paipai.Request.UploadEditItemStateRequest request, int shopId)
        {
            return _service.UploadEditItemState(request, shopId);
        }

        public Open.Paipai.Response.SellerSearchItemListResponse GetSellerSearchItemList(Open.Paipai.Request.SellerSearchItemListRequest request, int shopId)
        {
            return _service.GetSellerSearchItemList(request, shopId);
        }

        /// <summary>
        /// GetItem and GetBuyerSearchItemList are the only calls in this class that carry no shop
        /// id.
        /// </summary>
        public Open.Paipai.Response.GetItemResponse GetItem(Open.Paipai.Request.GetItemRequest request)
        {
            return _service.GetItem(request);
        }

        public Open.Paipai.Response.BuyerSearchItemListResponse GetBuyerSearchItemList(Open.Paipai.Request.BuyerSearchItemListRequest request)
        {
            return _service.GetBuyerSearchItemList(request);
        }

        public Open.Paipai.Response.UploadItemStockImageResponse UploadItemStockImage(Open.Paipai.Request.UploadItemStockImageRequest request, int shopId)
        {
            return _service.UploadItemStockImage(request, shopId);
        }
    }
}
