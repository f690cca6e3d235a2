/*
 * Looks up published, non-deleted tools under one configured top-level category for the tool box's
 * search screens. Each search first runs a DISTINCT id query that joins products to their
 * categories, and optionally to systems. The ids are joined into an id list, and GetToolByIds
 * reloads those rows with the chosen ORDER BY. CanUse then drops tools the current user may not
 * use, and the page is cut from the rows that remain. The count methods rebuild the same id query,
 * so their filters must stay in step with the list methods.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using System.Data;
using Renrafen.DataUtil;


namespace Renrafen.ToolBox.Dao
{
    class FindToolDao:BaseDao,IFindToolDao
    {
        /// <summary>
        /// Caches the configured main category code. It stays null until MainSort is first read.
        /// </summary>
        private string _mainSort = null;
        private string MainSort
        {
            // Reads AppConfig/Basic/MainSort on first use and keeps it. If the config gives back
            // an empty value, nothing is cached and the config is read again on the next call.
            get
            {
                if (string.IsNullOrEmpty(_mainSort))
                {
                    _mainSort = AppConfig.GetConfig("AppConfig", "Basic", "MainSort");
                }
                return _mainSort;
            }
        }
        public IList<Tool_sort> GetToolSortList()
        {
            //获取工具分类的Code
            string mainSort = MainSort;
            // Only child categories of the main category are returned, and deleted ones are
            // skipped.
            return Session.GetEntityListByWhere<Tool_sort>("parentCode={0} and Del=0", mainSort);            
        }

        public IList<Sys_sysInfo> GetSysList()
        {
            return Session.GetEntityListByWhere<Sys_sysInfo>("Del=0", null);
        }

        public int FindAllToolCount(out int totalPage)
        {
            //获取工具分类的Code
            string mainSort = MainSort;
            // Counts distinct product ids, because a tool filed under several child categories
            // would otherwise be counted once for each. The {0} placeholder receives mainSort.
            string sql = @"SELECT DISTINCT 
                            p.id
                        FROM tool_productsInfo AS p 
                        INNER JOIN tool_productSort AS ps ON p.code = ps.productCode 
                        INNER JOIN tool_sort AS s ON ps.sortCode = s.code AND s.del = 0 AND s.parentCode = {0}
                        WHERE     (p.del = 0) AND (p.isPub = 1)";
            int count = Session.GetCount(sql, mainSort);
            // This total comes straight from the query. It does not pass through the CanUse filter
            // that the list methods apply.
            totalPage = GetTotalPage(count);
            return count;
        }

        /// <summary>
        /// A negative pageIndex returns every usable tool, and 0 is treated as page 1. An empty id
        /// list returns an empty list without a query. The ORDER BY is appended to the where text
        /// itself, so the sorting happens in the database before any rows are filtered.
        /// </summary>
        private IList<Tool_productsInfo> GetToolByIds(string ids, int sortType,int pageIndex)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return new List<Tool_productsInfo>();
            }
            string where = "id in(" + ids + ")";
            // sortType picks the order: 1 by name, 2 by use count from most to least, 3 newest
            // published first, 4 by name, then summary, then description. Any other value puts
            // recommended tools first, then orders by use count.
            if (sortType == 1)
            {
                where += " order by name asc";
            }
            else if (sortType == 2)
            {
                where += " order by useCount desc";
            }
            else if (sortType == 3)
            {
                where += " order by pubTime desc";
            }
            else if (sortType == 4)
            {
                where += " order by name asc,summary asc,description asc";
            }
            else
            {
                where += " order by Isrecommend desc,useCount desc";
            }
            DataTable dataTable = Session.GetDataTable<Tool_productsInfo>(where, null);
            if (dataTable == null || dataTable.Rows.Count <= 0)
            {
                return new List<Tool_productsInfo>();
            }
            IList<Tool_productsInfo> result = new List<Tool_productsInfo>();
            IList<Tool_productsInfo> list = Tool_productsInfo.TransDataTableToEntityList(dataTable);
            if (pageIndex < 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    if (CanUse(list[i]))
                    {
                        result.Add(list[i]);
                    }
                }
            }
            else
            {
                if (pageIndex == 0)
                {
                    pageIndex = 1;
                }
                // The page bounds count only tools that pass CanUse, so tools a user may not see
                // never leave a gap in the page. Example with PageSize 10 and pageIndex 3: start
                // is 20 and end is 30, so the 21st to 30th usable tools are returned.
                int start = (pageIndex - 1) * PageSize;
                int end = pageIndex * PageSize;
                int index = 0;
                for (int i = 0; i < list.Count; i++)
                {
                    if (CanUse(list[i]))
                    {
                        if (index >= start && index < end)
                        {
                            result.Add(list[i]);
                        }
                        // index only moves forward for usable tools, and it does so even outside
                        // the page window, so the later pages stay aligned.
                        index++;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// A tool is usable when the allow-list dictionary is null or empty, or when the dictionary
        /// has no entry for the tool's code. A tool with an entry that is null or empty is denied
        /// to everyone. Otherwise the user must be named in the entry.
        /// </summary>
        private bool CanUse(Tool_productsInfo tool)
        {
            if (tool == null)
            {
                return false;
            }
            Dictionary<string, IList<string>> dic = SysBaseDataDao.AllowUserDic;
            if(dic == null || dic.Count <= 0)
            {
                return true;
            }
            if(!dic.ContainsKey(tool.Code))
            {
                return true;
            }
            IList<string> allowTools = dic[tool.Code];
            if(allowTools == null || allowTools.Count <= 0)
            {
                return false;
            }
            string currentUser = CurrentLoginUser.UserName.ToLower();
            for(int i = 0; i < allowTools.Count; i++)
            {
                string allowTool = allowTools[i];
                if (allowTool == null) continue;
                // The comparison ignores case and any padding around the listed names. For
                // example, " Alice " matches the login "alice".
                if (allowTool.Trim().ToLower() == currentUser)
                {
                    return true;
                }
            }
            return false;
        }

        public IList<Tool_productsInfo> FindAllToolNoPage(int sortType)
        {
            return FindAllTool(-1, sortType);
        }

        public IList<Tool_productsInfo> FindAllTool(int pageIndex, int sortType)
        {
            // Only 0 is changed to 1 here. A negative value such as -1 from FindAllToolNoPage is
            // passed on as it is, which turns paging off.
            if (pageIndex == 0)
            {
                pageIndex = 1;
            }
            //获取工具分类的Code
            string mainSort = MainSort;
            string sql = @"SELECT DISTINCT 
                            p.id
                        FROM tool_productsInfo AS p 
                        INNER JOIN tool_productSort AS ps ON p.code = ps.productCode 
                        INNER JOIN tool_sort AS s ON ps.sortCode = s.code AND s.del = 0 AND s.parentCode = {0}
                        WHERE     (p.del = 0) AND (p.isPub = 1)";
            DataTable dtIds = null;
            dtIds = Session.GetDataTable(sql, new object[] { mainSort }, 1, 1000000);
            IList<Tool_productsInfo> toolIds = Tool_productsInfo.TransDataTableToEntityList(dtIds);
            if (toolIds.Count <= 0)
            {
                return toolIds;
            }
            // The ids are joined without any wrapping so they can go straight into the IN list
            // that GetToolByIds builds.
            string ids = Tool_productsInfo.ConnectValuesWithChar(toolIds, "id", WrapCharType.None, true);
            return GetToolByIds(ids, sortType, pageIndex);            
        }

        /// <summary>
        /// The query must match the one in FindTool so that the count and totalPage agree with the
        /// pages it returns.
        /// </summary>
        public int FindToolCount(string keys, int sysId, string sortCode, out int totalPage)
        {
            //获取工具分类的Code
            string mainSort = MainSort;
            string sql = @"SELECT DISTINCT 
                            p.id
                        FROM tool_productsInfo AS p 
                        INNER JOIN tool_productSort AS ps ON p.code = ps.productCode 
                        INNER JOIN tool_sort AS s ON ps.sortCode = s.code AND s.del = 0 AND s.parentCode = {0}";
            // sysId -1 keeps only tools linked to system -1. A positive sysId keeps tools linked
            // either to -1 or to that system. 0 and any other negative value add no system join at
            // all.
            if (sysId == -1)
            {
                //需要增加关联关系
                sql += " INNER JOIN Tool_SysInfo si on p.code=si.toolCode and si.sysId=-1";
            }
            else if(sysId > 0)
            {
                sql += " INNER JOIN Tool_SysInfo si on p.code=si.toolCode and  (si.sysId = - 1 or si.sysId = " + sysId + ")";
            }
            sql += " WHERE (p.del = 0) AND (p.isPub = 1)";
            if (!string.IsNullOrEmpty(sortCode))
            {
                // sortCode narrows the results to one child category. keys is searched as a
                // substring of name, summary or description. Both values pass through
                // DbUtil.OerateSpecialChar before they are put into the SQL.
                sql += " and ps.sortCode='" + DbUtil.OerateSpecialChar(sortCode) + "'";
            }
            if(!string.IsNullOrEmpty(keys))
            {
                keys = DbUtil.OerateSpecialChar(keys); //处理特殊字符
                sql += " and (p.name like '%" + keys + "%' or p.summary like '%" + keys +
                    "%' or p.description like '%" + keys + "%')";
            }
            int count = Session.GetCount(sql, mainSort);
            totalPage = GetTotalPage(count);
            return count;
        }

        public IList<Tool_productsInfo> FindToolNoPage(string keys, int sysId, string sortCode, int sortType)
        {
            return FindTool(keys, sysId, sortCode, -1, sortType);
        }

        /// <summary>
        /// Builds the same filtered id query as FindToolCount. It then hands the ids to
        /// GetToolByIds for ordering, permission filtering and paging.
        /// </summary>
        public IList<Tool_productsInfo> FindTool(string keys, int sysId, string sortCode, int pageIndex, int sortType)
        {
            //获取工具分类的Code
            string mainSort = MainSort;
            string sql = @"SELECT DISTINCT 
                            p.id
                        FROM tool_productsInfo AS p 
                        INNER JOIN tool_productSort AS ps ON p.code = ps.productCode 
                        INNER JOIN tool_sort AS s ON ps.sortCode = s.code AND s.del = 0 AND s.parentCode = {0}";
            if (sysId == -1)
            {
                //需要增加关联关系
                sql += " INNER JOIN Tool_SysInfo si on p.code=si.toolCode and si.sysId=-1";
            }
            else if (sysId > 0)
            {
                sql += " INNER JOIN Tool_SysInfo si on p.code=si.toolCode and  (si.sysId = - 1 or si.sysId = " + sysId + ")";
            }
            sql += " WHERE (p.del = 0) AND (p.isPub = 1)";
            if (!string.IsNullOrEmpty(sortCode))
            {
                sql += " and ps.sortCode='" + DbUtil.OerateSpecialChar(sortCode) + "'";
            }
            if (!string.IsNullOrEmpty(keys))
            {
                keys = DbUtil.OerateSpecialChar(keys); //处理特殊字符
                sql += " and (p.name like '%" + keys + "%' or p.summary like '%" + keys +
                    "%' or p.description like '%" + keys + "%')";
            }

            DataTable dtIds = null;
            dtIds = Session.GetDataTable(sql, new object[] { mainSort }, 1, 100000);
            IList<Tool_productsInfo> toolIds = Tool_productsInfo.TransDataTableToEntityList(dtIds);
            if (toolIds.Count <= 0)
            {
                return toolIds;
            }
            string ids = Tool_productsInfo.ConnectValuesWithChar(toolIds, "id", WrapCharType.None, true);
            return GetToolByIds(ids, sortType, pageIndex);
        }


        public IList<Tool_SysInfo> GetToolSysInfo(string toolCode)
        {
            return Session.GetEntityListByWhere<Tool_SysInfo>("toolCode={0}", toolCode);
        }

        public Tool_version GetToolVer(string toolCode)
        {
            return Session.GetFristEntityByWhere<Tool_version>("toolCode={0}", toolCode);
        }


        public void UpdateTool(Tool_productsInfo tool)
        {
            if (tool == null)
            {
                return;
            }
            // A null tool is ignored. Any other tool is written back by its key.
            Session.UpdateByKey<Tool_productsInfo>(tool);
        }
    }
}
