/*
 * Reads a platform's category tree: leaf ids, the children of a parent, children filtered by shop,
 * a name search and a single lookup.
 */
namespace Renrafen.ToolBox.IDao
{
    using Renrafen.ToolBox.Common;
    using System.Collections.Generic;
    using Renrafen.ToolBox.DbEntity;

    /// <summary>
    /// 用途：ISelectPrdSortDao
    /// </summary>
    internal interface ISelectPrdSortDao : IDaoBase
    {
        /// <summary>
        /// 获取该系统的未被标记为是父分类的分类列表
        /// </summary>
        IList<int> GetAllSortIdWhichHasNoChild(int sysId);

        /// <summary>
        /// Children of parentId within sysId; GetSortListNew adds a shopId filter.
        /// </summary>
        IList<Sys_sysSort> GetSortList(int sysId, int parentId);

        /// <summary>
        /// 新增，可以根据店铺筛选分类列表
        /// </summary>
        IList<Sys_sysSort> GetSortListNew(int sysId, int parentId, int shopId);

        IList<Sys_sysSort> SearchSortList(int sysId, string sortNameKey);

        Sys_sysSort GetSortById(int sortId);
    }
}
