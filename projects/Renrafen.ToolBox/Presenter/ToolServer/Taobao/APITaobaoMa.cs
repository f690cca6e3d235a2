/*
 * Stores the IAPITaobaoMaService handed to the constructor in a private field, where the class's
 * methods can reach it.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.IService.ToolServer.Taobao;
using Top.Api.Request;
using Top.Api.Response;

namespace Renrafen.ToolBox.Presenter.ToolServer.Taobao
{
    partial class APITaobaoMa:IAPITaobaoMa
    {
        private IAPITaobaoMaService _aPITaobaoMaService = null;

        public APITaobaoMa(IAPITaobaoMaService aPITaobaoMaService)
        {
            _aPITaobaoMaService = aPITaobaoMaService;
        }
    }
}
