/*
 * Passes Paipai user queries (receiver addresses and user details), each with its shop id, to the
 * injected IAPIPaipaiUserService and returns that service's responses unchanged.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService.ToolServer.Paipai;
using Open.Paipai.Request;
using Open.Paipai.Response;

namespace Renrafen.ToolBox.Presenter.ToolServer.Paipai
{
    class APIPaipaiUser:IAPIPaipaiUser
    {
        private IAPIPaipaiUserService _service = null;
        public APIPaipaiUser(IAPIPaipaiUserService service)
        {
            _service = service;
        }

        /// <summary>
        /// The shop id travels beside the request rather than inside it, so callers must supply it
        /// on every call.
        /// </summary>
        public ReceiverAddressListResponse GetReceiverAddressList(ReceiverAddressListRequest request, int shopId)
        {
            return _service.GetReceiverAddressList(request, shopId);
        }


        public Open.Paipai.Response.GetUserDetailInfoResponse GetUserDetailInfo(Open.Paipai.Request.GetUserDetailInfoRequest request, int shopId)
        {
            return _service.GetUserDetailInfo(request, shopId);
        }
    }
}
