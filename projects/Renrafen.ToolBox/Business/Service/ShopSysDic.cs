// Platform ids by their managing channel, as ShopWMService.GetShopBySysIdAndAcount reads them
// (shopSysDic.通过微盟管理.GetHashCode() is the id). Missing from the first commit; the value is
// the Weimob platform id the shell uses elsewhere (EPlatformName.微盟).
namespace Renrafen.ToolBox.Business.Service.Shop
{
    public enum shopSysDic
    {
        通过微盟管理 = 28
    }
}
