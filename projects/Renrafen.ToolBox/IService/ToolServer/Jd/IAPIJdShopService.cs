/*
 * Declares shop and seller queries as a contract: each of its six methods takes a request object
 * from the BeltaRel request namespaces and an int shopId, and returns the paired BeltaRel response
 * type.
 */
using BeltaRel.Request.Address;
using BeltaRel.Request.Category;
using BeltaRel.Request.Delivery;
using BeltaRel.Request.Seller;
using BeltaRel.Request.Sellercat;
using BeltaRel.Request.Wms;
using BeltaRel.Response.Address;
using BeltaRel.Response.Category;
using BeltaRel.Response.Delivery;
using BeltaRel.Response.Seller;
using BeltaRel.Response.Sellercat;
using BeltaRel.Response.Wms;
using BeltaRel.response.delivery;
using BeltaRel.response.vender;
using BeltaRel.request.delivery;
using BeltaRel.request.vender;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService.ToolServer.Jd
{
    /// <summary>
    /// It has no access modifier, so it is internal to this assembly. Any class that implements it
    /// must also supply the members of IServiceBase.
    /// </summary>
    interface IAPIJdShopService : IServiceBase
    {
        PopVenderCenerVenderBrandQueryResponse BrandQuery(PopVenderCenerVenderBrandQueryRequest request, int shopId);
        SellerCatsGetResponse SellerCatsGet(SellerCatsGetRequest request, int shopId);
        SellerVenderInfoGetResponse SellerVenderInfoGet(SellerVenderInfoGetRequest request, int shopId);
        VenderShopQueryResponse VenderShopQuery(VenderShopQueryRequest request, int shopId);
        CategorySearchResponse CategorySearch(CategorySearchRequest request, int shopId);
        VenderShipaddressQueryResponse VenderShipaddressQuery(VenderShipaddressQueryRequest request, int shopId);
    }
}
