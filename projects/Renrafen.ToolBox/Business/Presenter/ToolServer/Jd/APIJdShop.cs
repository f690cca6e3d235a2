/*
 * Reads shop-level data for a given shop id: custom shop categories, vendor information, shop
 * details, the category tree, vendor brands and shipping addresses. Each method forwards its
 * request and shop id unchanged to one injected shop service and returns its response, holding no
 * state beyond that reference.
 */
using Renrafen.ToolBox.IService.ToolServer.Jd;
using Renrafen.ToolBox.Tool;
using BeltaRel.Response.Sellercat;
using BeltaRel.Request.Sellercat;
using BeltaRel.Response.Seller;
using BeltaRel.Request.Seller;
using BeltaRel.Response.Category;
using BeltaRel.response.vender;
using BeltaRel.request.vender;

namespace Renrafen.ToolBox.Business.Presenter.ToolServer.Jd
{
    /// <summary>
    /// Internal, since no access modifier is written, and reached through IAPIJdShop.
    /// </summary>
    class APIJdShop : IAPIJdShop
    {
        private IAPIJdShopService _aPIJdShopService = null;
        /// <summary>
        /// A null service is stored as given and fails only when a method first forwards to it.
        /// </summary>
        public APIJdShop(IAPIJdShopService aPIJdShopService) {
            this._aPIJdShopService = aPIJdShopService;
        }

        #region 店铺类目服务
        /// <summary>
        /// jingdong.seller.cats.get
        /// 查询SellerCategory树
        /// 
        /// 查询全网合作商家店铺自定义类目。
        /// </summary>

        public SellerCatsGetResponse SellerCatsGet(SellerCatsGetRequest request, int shopId)
        {
            return _aPIJdShopService.SellerCatsGet(request, shopId);
        }

        /// <summary>
        /// jingdong.seller.vender.info.get
        /// 商家信息查询API
        /// 
        /// 商家信息查询API
        /// </summary>

        public SellerVenderInfoGetResponse SellerVenderInfoGet(SellerVenderInfoGetRequest request, int shopId)
        {
            return _aPIJdShopService.SellerVenderInfoGet(request, shopId);
        }

        /// <summary>
        /// jingdong.vender.shop.query
        /// 商家开店信息查询
        /// 
        /// 根据商家编号获取商家店铺信息
        /// </summary>

        public VenderShopQueryResponse VenderShopQuery(VenderShopQueryRequest request, int shopId)
        {
            return _aPIJdShopService.VenderShopQuery(request, shopId);
        }

        /// <summary>
        /// jingdong.category.search
        /// 获取特定类目树
        /// 
        /// 获取特定类目树
        /// </summary>

        public CategorySearchResponse CategorySearch(BeltaRel.Request.Category.CategorySearchRequest request, int shopId)
        {
            // The request type is written with its full BeltaRel.Request.Category name because
            // only the Response.Category namespace is imported. This search goes through the shop
            // service, separately from the category presenter's CategorySearch.
            return _aPIJdShopService.CategorySearch(request, shopId);
        }

        /// <summary>
        /// jingdong.popVenderCenter.venderBrand.query
        /// 商家品牌查询服务
        /// 
        /// 商家品牌查询服务
        /// </summary>

        public PopVenderCenerVenderBrandQueryResponse BrandQuery(PopVenderCenerVenderBrandQueryRequest request, int shopId)
        {
            // The method is named BrandQuery while its types keep the PopVenderCener spelling, and
            // it forwards to the service's BrandQuery.
            return _aPIJdShopService.BrandQuery(request, shopId);
        }

        /// <summary>
        /// jingdong.venderShipaddress.query
        /// 获取商家地址信息
        /// 
        /// 获取商家地址信息
        /// </summary>

        public VenderShipaddressQueryResponse VenderShipaddressQuery(VenderShipaddressQueryRequest request, int shopId)
        {
            return _aPIJdShopService.VenderShipaddressQuery(request, shopId);
        } 
        #endregion
    }
}
