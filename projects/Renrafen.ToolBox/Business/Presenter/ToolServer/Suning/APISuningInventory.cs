/*
 * Forwards inventory-address and goods-inventory calls, typed with the Suning SDK's
 * CustomInventory request and response classes, to an injected IAPISuningInventoryService. Each
 * method passes on the request and shopId as received and returns the service's response. Nothing
 * is cached, validated or caught here, so null requests reach the service and service exceptions
 * reach the caller unchanged.
 */
using System.Web;
using SuningInterfaceHelper; //Suning API DLL
using Renrafen.ToolBox.Tool.SysAPI;
using suning_api_sdk;
using Renrafen.ToolBox.Business.IService.ToolServer.Suning;
using suning_api_sdk.BizRequest.CustomInventoryRequest;
using suning_api_sdk.BizResponse.CustomInventoryResponse;


namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Suning { 
    internal class APISuningInventory: IAPISuningInventory
    {
        /// <summary>
        /// Injected once through the constructor; a null argument is accepted and fails only when a
        /// method is called.
        /// </summary>
        private IAPISuningInventoryService _service = null;
        public APISuningInventory(IAPISuningInventoryService service)
        {
            _service = service;
        }

        //添加库存地址
        public InvaddressAddResponse InvaddressAdd(InvaddressAddRequest request, int shopId)
        {
            return _service.InvaddressAdd(request, shopId);
        }
        //库存地址编辑
        public InvaddressModifyResponse InvaddressModify(InvaddressModifyRequest request, int shopId)
        {
            return _service.InvaddressModify(request, shopId);
        }
        //库存地址删除
        public InvaddressDeleteResponse InvaddressDelete(InvaddressDeleteRequest request, int shopId)
        {
            return _service.InvaddressDelete(request, shopId);
        }
        //库存地址查询
        public InvaddressQueryResponse InvaddressQuery(InvaddressQueryRequest request, int shopId)
        {
            return _service.InvaddressQuery(request, shopId);
        }
        /// <summary>
        /// InvaddressGet takes its own request type, distinct from InvaddressQuery's. Both are
        /// plain forwards, so any difference between them lies in the SDK types and the service.
        /// </summary>
        public InvaddressGetResponse InvaddressGet(InvaddressGetRequest request, int shopId)
        {
            return _service.InvaddressGet(request, shopId);
        }
        //设置库存省市区
        public InvaddressSetResponse InvaddressSet(InvaddressSetRequest request, int shopId)
        {
            return _service.InvaddressSet(request, shopId);
        }
        //查询货品库存信息
        public InventoryGetResponse InventoryGet(InventoryGetRequest request, int shopId)
        {
            // Reads and writes of goods inventory (InventoryGet and InventoryModify) are
            // independent calls, so any read-then-modify sequence is coordinated by the caller.
            return _service.InventoryGet(request, shopId);
        }
        //编辑货品库存信息
        public InventoryModifyResponse InventoryModify(InventoryModifyRequest request, int shopId)
        {
            return _service.InventoryModify(request, shopId);
        }

    }
}
