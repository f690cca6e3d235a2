/*
 * Reads product sort categories for a system, level by level, and can limit them to the sorts a
 * shop has chosen. It also searches sorts by name and finds leaf sorts, which are those that no
 * other sort names as its parent.
 */
using System.Collections.Generic;
using System.Linq;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IDao;
using Renrafen.DataUtil;
using System.Data;

namespace Renrafen.ToolBox.Dao
{
    class SelectPrdSortDao:BaseDao,ISelectPrdSortDao
    {
        public IList<Sys_sysSort> GetSortListNew(int sysId, int parentId,int shopId)
        {
            // The shop filter is skipped when there is no shop or when sysId is 1 or 2. Otherwise
            // a sort is kept if the shop's User_sort rows match it by id or by key. shopId fills
            // both {2} and {3}.
            if (shopId<=0||sysId==1||sysId==2)
            {
                return GetSortList(sysId, parentId);
            }
            return Session.GetEntityListByWhere<Sys_sysSort>("sysId={0} and parentId={1}\r\n                and (id in (select sortId from User_sort where shopId={2}) or Keys in(select sortKey from User_sort where shopId={3}))", sysId, parentId,shopId,shopId);
        }

        public IList<Sys_sysSort> GetSortList(int sysId, int parentId)
        {
            return Session.GetEntityListByWhere<Sys_sysSort>("sysId={0} and parentId={1}", sysId, parentId);
        }

        public IList<Sys_sysSort> SearchSortList(int sysId, string sortNameKey)
        {
            // Substring match on the name, after DbUtil.OerateSpecialChar, limited to one system.
            return Session.GetEntityListByWhere<Sys_sysSort>("sysId={0} and name like '%" + DbUtil.OerateSpecialChar(sortNameKey) + "%'", sysId);
        }

        public Sys_sysSort GetSortById(int sortId)
        {
            return Session.GetEntityByKey<Sys_sysSort>(sortId);
        }

        /// <summary>
        /// Any sort id that appears as some sort's parentid has children and is removed. Example:
        /// sorts 1, 2 and 3, where 2 and 3 have parent 1 and 1 has parent 0, give the parent set
        /// {0, 1}, and the result is [2, 3].
        /// </summary>
        public IList<int> GetAllSortIdWhichHasNoChild(int sysId)
        {
            DataTable dt = Session.GetDataTable("select distinct parentid from sys_sysSort where sysId={0}", sysId);
            Dictionary<int, int> hash = new Dictionary<int, int>();
            int count = dt.Rows.Count;
            int parentId = 0;
            for(int i = 0; i < count; i++)
            {
                parentId = DataConvert.ToInt(dt.Rows[i][0]);
                hash[parentId] = parentId;
            }
            IList<int> sortIdList = Session.GetIdListByWhere<Sys_sysSort>("sysId={0}", sysId);
            for(int i = 0; i < sortIdList.Count; i++)
            {
                if(hash.ContainsKey(sortIdList[i]))
                {
                    sortIdList.RemoveAt(i);
                    // Stepping i back after RemoveAt keeps the element that moved into slot i from
                    // being skipped.
                    i--;
                }
            }
            return sortIdList;
        }
    }
}
