/*
 * Declares a presenter for picking a category. Both Select methods return an int, and the other
 * members list the children of a parent, search by a name key or fetch one sort.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using Renrafen.ToolBox.DbEntity;
namespace Renrafen.ToolBox.IPresenter
{
    internal interface ISelectPrdSortPresenter : IPresenterBase
    {
        /// <summary>
        /// The New variants add a shopId alongside the sysId.
        /// </summary>
        int SelectPrdSortNew(int sysId,int shopId);

        int SelectPrdSort(int sysId);

        IList<Sys_sysSort> GetSortList(int sysId, int parentId);

        IList<Sys_sysSort> GetSortListNew(int sysId,int parentId,int shopId);
        /// <summary>
        /// 搜索类目
        /// </summary>
        /// <param name="sysId"></param>
        /// <param name="sortNameKey"></param>
        /// <returns></returns>
        IList<Sys_sysSort> SearchSortList(int sysId, string sortNameKey);

        Sys_sysSort GetSortById(int sortId);
    }
}
