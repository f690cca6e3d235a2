using System;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business.IService.Shop;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.Service;
using Renrafen.ToolBox.Service.Cache;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    /// <summary>
    /// 授权码方式配置的网店共用的检查：基本检查（账号、名称、重复）之后须填写授权码
    /// </summary>
    class ShopAuthCodeService : ShopService
    {
        public ShopAuthCodeService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        {
        }

        public string CheckShop(ShopViewEntity shop)
        {
            string result = CheckDefault(shop);
            if (!string.IsNullOrEmpty(result))
            {
                return result;
            }
            if (string.IsNullOrEmpty(shop.AuthCode))
            {
                result = "请获取并填写授权码";
                shop.SetErrInfo(result, "AuthCode");
            }
            return result;
        }
    }

    /// <summary>
    /// QQ商城网店服务
    /// </summary>
    class ShopQQService : ShopAuthCodeService, IShopQQService
    {
        public ShopQQService(IShopSetDao shopSetDao) : base(shopSetDao) { }
    }

    /// <summary>
    /// 折800网店服务
    /// </summary>
    class ShopZhe800Service : ShopAuthCodeService, IShopZhe800Service
    {
        public ShopZhe800Service(IShopSetDao shopSetDao) : base(shopSetDao) { }
    }

    /// <summary>
    /// PQD网店服务
    /// </summary>
    class ShopPQDService : ShopAuthCodeService, IShopPQDService
    {
        public ShopPQDService(IShopSetDao shopSetDao) : base(shopSetDao) { }
    }
}
