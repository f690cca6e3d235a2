/*
 * Service behind the result presenter: it assigns one system sort to a set of items, deletes an
 * item and reports success, looks up an item's sys and shop ids, and lists the transfer results.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
using Renrafen.Tool.ComModule.TransSort.ViewEntity;

namespace Renrafen.Tool.ComModule.TransSort.IService
{
    internal interface ITransSortResultService : ToolBox.Common.ICommonServiceBase
    {
        Sys_sysSort AssignedItemsSort(IList<int> itemIds, int sysSortId);
                
        int GetSysIdFromItem(int itemId);

        bool DeleteItem(int itemId);

        IList<AssignSortItemViewEntity> GetItemSortTransResultByIsNoTransEnd();

        IList<AssignSortItemViewEntity> GetItemSortTransResult();

        int GetShopIdFromItem(int p);
    }
}
