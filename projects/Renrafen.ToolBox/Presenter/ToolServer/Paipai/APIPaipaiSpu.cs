/*
 * Forwards SPU lookups from IAPIPaipaiSpu to the injected IAPIPaipaiSpuService and returns its
 * responses as they are. Neither call takes a shop id, so only the request object travels through.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService.ToolServer.Paipai;
using Open.Paipai.Response;
using Open.Paipai.Request;

namespace Renrafen.ToolBox.Presenter.ToolServer.Paipai
{
    class APIPaipaiSpu:IAPIPaipaiSpu
    {
        private IAPIPaipaiSpuService _service = null;
        public APIPaipaiSpu(IAPIPaipaiSpuService service)
        {
            _service = service;
        }

        public Open.Paipai.Response.GetSpuResponse GetSpu(Open.Paipai.Request.GetSpuRequest request)
        {
            return _service.GetSpu(request);
        }

        /// <summary>
        /// Follows the same pass-through path as GetSpu, and this layer does no filtering of the
        /// returned list.
        /// </summary>
        public Open.Paipai.Response.FindSpuListBySpuInfoResponse FindSpuListBySpuInfo(Open.Paipai.Request.FindSpuListBySpuInfoRequest request)
        {
            return _service.FindSpuListBySpuInfo(request);
        }
    }
}
