/*
 * Declares suning_api_sdk inventory calls: add, modify, delete and query on inventory addresses,
 * then a second group with address get and set and inventory get and modify. Every member takes
 * its request plus an int shop id.
 */
namespace Renrafen.ToolBox.Tool.SysAPI
{
    using suning_api_sdk.BizRequest.CustomInventoryRequest;
    using suning_api_sdk.BizResponse.CustomInventoryResponse;

    public interface IAPISuningInventory
    {
        InvaddressAddResponse InvaddressAdd(InvaddressAddRequest request, int shopId);
        InvaddressModifyResponse InvaddressModify(InvaddressModifyRequest request, int shopId);
        InvaddressDeleteResponse InvaddressDelete(InvaddressDeleteRequest request, int shopId);
        InvaddressQueryResponse InvaddressQuery(InvaddressQueryRequest request, int shopId);

        /// <summary>
        /// This get and set pair uses request types of its own, separate from those of the add,
        /// modify, delete and query group above.
        /// </summary>
        InvaddressGetResponse InvaddressGet(InvaddressGetRequest request, int shopId);
        InvaddressSetResponse InvaddressSet(InvaddressSetRequest request, int shopId);
        InventoryGetResponse InventoryGet(InventoryGetRequest request, int shopId);
        InventoryModifyResponse InventoryModify(InventoryModifyRequest request, int shopId);
    }
}
