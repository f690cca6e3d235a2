/*
 * Serves product category lists for a platform or for a shop, and tags each returned category with
 * a hasChild flag. Leaf category IDs are fetched from the DAO once per platform ID and kept in a
 * dictionary for the life of the service. Both list methods share that cache, so later changes to
 * the category tree are not seen by the same instance.
 */
using System;
using System.Collections.Generic;

using Renrafen.CommonUtil;
using Renrafen.ToolBox.Business;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Service.ToolServer.Paipai;
using Renrafen.ToolBox.Service.ToolServer.Taobao;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Service
{
    class SelectPrdSortService :  Renrafen.ToolBox.IService.ISelectPrdSortService, IServiceBase
    {
        Renrafen.ToolBox.IDao.ISelectPrdSortDao _selectPrdSortDao = null;

        /// <summary>
        /// Keyed by sysId. Each value is the list of category IDs that have no children, used to
        /// set the hasChild flag.
        /// </summary>
        Dictionary<int, IList<int>> _sortIdWhichHasNoChild = null;

        public SelectPrdSortService(Renrafen.ToolBox.IDao.ISelectPrdSortDao selectPrdSortDao)
        {
            _selectPrdSortDao = selectPrdSortDao;
            _sortIdWhichHasNoChild = new Dictionary<int, IList<int>>();
        }

        private IList<int> GetSortIdWhichHasNoChild(int sysId)
        {
            // Loads the list on the first request for a sysId; later calls reuse it.
            if (!_sortIdWhichHasNoChild.ContainsKey(sysId))
            {
                _sortIdWhichHasNoChild[sysId] = _selectPrdSortDao.GetAllSortIdWhichHasNoChild(sysId);
            }
            return _sortIdWhichHasNoChild[sysId];
        }

        #region ISelectPrdSortRes接口成员

        public IList<Sys_sysSort> GetSortListNew(int sysId, int parentId, int shopId)
        {
            if (shopId <= 0) // 没有店铺编号时按平台获取分类
            {
                return GetSortList(sysId, parentId);
            }

            // 获取店铺对应的分类
            IList<Sys_sysSort> sortNames = _selectPrdSortDao.GetSortListNew(sysId, parentId, shopId);

            // 标记各分类是否有子分类
            IList<int> sortIdWhichHasNoChild = GetSortIdWhichHasNoChild(sysId);
            // Each category is looked up in the leaf list, and any ID not found there is marked as
            // having children. Example: with a leaf list of {5, 9}, category 9 gets false and
            // category 7 gets true.
            for (int i = 0; i < sortNames.Count; i++)
            {
                if (sortIdWhichHasNoChild.Contains(sortNames[i].Id))
                {
                    sortNames[i].EntityCustom.SetValue("hasChild", false);
                }
                else
                {
                    sortNames[i].EntityCustom.SetValue("hasChild", true);
                }
            }

            return sortNames;
        }

        #endregion

        public IList<Sys_sysSort> GetSortList(int sysId, int parentId)
        {
            // Applies the same tagging as GetSortListNew, which calls this method when shopId is 0
            // or negative.
            IList<Sys_sysSort> sortNames = _selectPrdSortDao.GetSortList(sysId, parentId);

            IList<int> sortIdWhichHasNoChild = GetSortIdWhichHasNoChild(sysId);
            for (int i = 0; i < sortNames.Count; i++)
            {
                if (sortIdWhichHasNoChild.Contains(sortNames[i].Id))
                {
                    sortNames[i].EntityCustom.SetValue("hasChild", false);
                }
                else
                {
                    sortNames[i].EntityCustom.SetValue("hasChild", true);
                }
            }

            return sortNames;
        }

        public IList<Sys_sysSort> SearchSortList(int sysId, string sortNameKey)
        {
            // Search results come back untagged: no hasChild value is set here.
            return _selectPrdSortDao.SearchSortList(sysId, sortNameKey);
        }

        public Sys_sysSort GetSortById(int sortId)
        {
            return _selectPrdSortDao.GetSortById(sortId);
        }
    }
}
