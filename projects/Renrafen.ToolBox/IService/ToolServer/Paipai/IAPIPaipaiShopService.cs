/*
 * Declares three shop-level reads: custom shop categories, freight templates and basic shop info.
 * None of them takes a shopId, so no argument here chooses the shop.
 */
using Open.Paipai.Request;
using Open.Paipai.Response;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService.ToolServer.Paipai
{
    interface IAPIPaipaiShopService : IServiceBase
    {
        /// <summary>
        /// 获取自定义店铺分类
        /// </summary>
        ShopCategoryListResponse GetShopCategoryList(ShopCategoryListRequest request);
        /// <summary>
        /// 查询卖家帐户下的所有运费模板
        /// </summary>
        FreightListResponse GetFreightList(FreightListRequest request);
        /// <summary>
        /// 获取店铺基本信息
        /// </summary>
        GetShopInfoResponse GetShopInfo(GetShopInfoRequest request);
    }
}
