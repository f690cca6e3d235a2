/*
 * Declares the category reads behind sort selection: children of a parent, the shop-scoped
 * variant, a name-key search, and one sort by id.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using System.Collections.Generic;
namespace Renrafen.ToolBox.IService
{
    internal interface ISelectPrdSortService : IServiceBase
    {
        IList<Sys_sysSort> GetSortList(int sysId, int parentId);

        IList<Sys_sysSort> GetSortListNew(int sysId, int parentId,int shopId);

        IList<Sys_sysSort> SearchSortList(int sysId, string sortNameKey);

        Sys_sysSort GetSortById(int sortId);
    }
}
