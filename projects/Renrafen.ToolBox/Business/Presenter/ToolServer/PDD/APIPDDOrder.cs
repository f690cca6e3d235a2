/*
 * Keeps a reference to the service handed to its constructor; the class body declares nothing
 * beyond that field and the constructor.
 */
using OBLALIA.Request;
using OBLALIA.Response;
using OBLALIA.Request.dzmd;
using OBLALIA.Response.dzmd;
using Renrafen.ToolBox.Business.IService.ToolServer.PDD;
using Renrafen.ToolBox.Tool.SysAPI;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.PDD
{
    class APIPDDOrder : IAPIPDDOrder
    {
        private IAPIPDDOrderService _service = null;

        public APIPDDOrder(IAPIPDDOrderService service)
        {
            this._service = service;
        }
    }
}
