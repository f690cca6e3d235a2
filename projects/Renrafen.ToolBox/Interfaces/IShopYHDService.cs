using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.IService.Shop
{
    /// <summary>
    /// 店铺服务业务接口（ShopYHDService 所实现的成员）
    /// </summary>
    interface IShopYHDService : Renrafen.ToolBox.IService.IShopService, IServiceBase
    {
        bool GetShopOrderInfo(ShopViewEntity shop);

        bool GetShopOrderInfo(ShopViewEntity shop, bool isCheck);
    }
}
