using BeltaRel.Response.Seller;
using BeltaRel.Request.Seller;
using BeltaRel.Response.Sellercat;
using BeltaRel.Request.Sellercat;
using BeltaRel.Response.Category;
using BeltaRel.Request.Category;

namespace Renrafen.ToolBox.Tool
{
    /// <summary>
    /// 店铺
    /// </summary>
    public interface IAPIJdShop
    {
        /// <summary>
        /// 获取商家店内商品类目 获取商家店内商品类目树
        /// </summary>
        SellerCatsGetResponse SellerCatsGet(SellerCatsGetRequest request, int shopId);

        /// <summary>
        /// 卖家用户基本信息查询
        /// </summary>
        SellerVenderInfoGetResponse SellerVenderInfoGet(SellerVenderInfoGetRequest request, int shopId);

        /// <summary>
        /// 根据商家ID查询店铺信息
        /// </summary>
        VenderShopQueryResponse VenderShopQuery(VenderShopQueryRequest request, int shopId);

        /// <summary>
        /// 商品类目搜索(无需下架) 根据商品类目名称查询， 
        /// 返回页面分类数据
        /// </summary>
        CategorySearchResponse CategorySearch(CategorySearchRequest request, int shopId);

        /// <summary>
        /// 根据品牌/品类获取品牌类型(返回Encode字段获取Bcode品牌编码)
        /// </summary>
        PopVenderCenerVenderBrandQueryResponse BrandQuery(PopVenderCenerVenderBrandQueryRequest request, int shopId);

        /// <summary>
        /// 商家发货地址查询
        /// </summary>
        BeltaRel.response.vender.VenderShipaddressQueryResponse VenderShipaddressQuery(BeltaRel.request.vender.VenderShipaddressQueryRequest request, int shopId);
    }
}
