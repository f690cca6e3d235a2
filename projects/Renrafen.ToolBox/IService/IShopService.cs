/*
 * Declares shop operations: insert or update, a check that returns a string, and a token refresh
 * for an id.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
namespace Renrafen.ToolBox.IService
{
    internal interface IShopService : IServiceBase
    {
        void InserOrUpdateShop(ShopViewEntity shop);

        string CheckShop(ShopViewEntity shop);

        void RefrshToken(string remark, string authcode, int id);
    }
}
