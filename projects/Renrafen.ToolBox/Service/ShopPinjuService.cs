/*
 * Validates a shop of the Pinju kind with only the base CheckDefault rules, returning its error
 * text or an empty string; no kind-specific check is made.
 */
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Service
{
    internal class ShopPinjuService : ShopService, IShopPinjuService
    {
        public ShopPinjuService(IShopSetDao shopSetDao)
            : base(shopSetDao)
        {

        }
        public string CheckShop(ShopViewEntity shop)
        {
            string errStr = CheckDefault(shop);
            if (!string.IsNullOrEmpty(errStr))
            {
                return errStr;
            }
            return string.Empty;
        }
    }
}
