using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService.ToolServer.Taobao;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.Presenter.ToolServer.Taobao
{
    /// <summary>
    /// Holds the injected service but exposes no methods yet.
    /// </summary>
    class APITaobaoProduct:IAPITaobaoProduct
    {
        private IAPITaobaoProductService _aPITaobaoProductService = null;

        public APITaobaoProduct(IAPITaobaoProductService aPITaobaoProductService)
        {
            _aPITaobaoProductService = aPITaobaoProductService;
        }
    }
}
