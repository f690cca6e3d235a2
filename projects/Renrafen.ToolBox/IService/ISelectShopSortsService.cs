/*
 * Declares reads of a shop's sort view entities, either directly or through a refresh first.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
namespace Renrafen.ToolBox.IService
{
    internal interface ISelectShopSortsService : IServiceBase
    {
        IList<ShopSortViewEntity> GetShopSortViewEntitys(int shopId);

        IList<ShopSortViewEntity> RefreshAndGetShopSortViewEntitys(int shopId);
    }
}
