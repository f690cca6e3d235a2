/*
 * Declares a contract that loads view rows for item ids, also yielding a shop id through an out
 * parameter, and saves a shop sort entity.
 */
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Batch.IService
{
    public interface IShopSortTaobaoService : ICommonServiceBase
    {
        IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIdList, out int shopId);

        void SaveChange(ShopSortTaobaoViewEntity viewEntity);
    }
}
