/*
 * Data access with a single method, returning the Sys_shopSort list for a shop id.
 */
namespace Renrafen.ToolBox.IDao
{
    using Renrafen.ToolBox.Common;
    using System.Collections.Generic;
    using Renrafen.ToolBox.DbEntity;

    /// <summary>
    /// 用途：ISelectShopSortsDao
    /// </summary>
    internal interface ISelectShopSortsDao : IDaoBase
    {
        IList<Sys_shopSort> GetShopSorts(int shopId);
    }
}
