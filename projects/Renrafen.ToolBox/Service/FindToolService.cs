using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 查找工具：按关键字、分类、平台查找已发布的工具，分页或不分页
    /// Tool list. Conditions are Keys (text), ToolSort (sort code) and SysType (platform id);
    /// with none given every published tool of the main sort is listed.
    /// </summary>
    class FindToolService : IFindToolService, IServiceBase
    {
        private IFindToolDao _findToolDao = null;

        public FindToolService(IFindToolDao findToolDao)
        {
            _findToolDao = findToolDao;
        }

        public IList<Bean> GetToolSortList(out Bean defaultToolSort)
        {
            defaultToolSort = new Bean();
            defaultToolSort.Value = string.Empty;
            defaultToolSort.Name = "全部分类";
            IList<Bean> result = new List<Bean>();
            result.Add(defaultToolSort);
            IList<Tool_sort> sorts = _findToolDao.GetToolSortList();
            if (sorts != null)
            {
                foreach (Tool_sort sort in sorts)
                {
                    Bean bean = new Bean();
                    bean.Value = sort.Code;
                    bean.Name = sort.Name;
                    result.Add(bean);
                }
            }
            return result;
        }

        public IList<Bean> GetToolSysList(out Bean defaultToolSys)
        {
            defaultToolSys = new Bean();
            defaultToolSys.Value = "0";
            defaultToolSys.Name = "全部平台";
            IList<Bean> result = new List<Bean>();
            result.Add(defaultToolSys);
            IList<Sys_sysInfo> sysList = _findToolDao.GetSysList();
            if (sysList != null)
            {
                foreach (Sys_sysInfo sys in sysList)
                {
                    Bean bean = new Bean();
                    bean.Value = sys.Id.ToString();
                    bean.Name = sys.Name;
                    result.Add(bean);
                }
            }
            return result;
        }

        public IList<ToolViewEntity> FindTool(IList<ConditionViewEntity> listCondition, ToolSortTypeEnum sortType, int page, out int totalPage)
        {
            string keys;
            int sysId;
            string sortCode;
            IList<Tool_productsInfo> tools;
            if (GetConditions(listCondition, out keys, out sysId, out sortCode))
            {
                _findToolDao.FindToolCount(keys, sysId, sortCode, out totalPage);
                tools = _findToolDao.FindTool(keys, sysId, sortCode, page, (int)sortType);
            }
            else
            {
                _findToolDao.FindAllToolCount(out totalPage);
                tools = _findToolDao.FindAllTool(page, (int)sortType);
            }
            return ToViewEntities(tools);
        }

        public IList<ToolViewEntity> FindToolNoPage(IList<ConditionViewEntity> listCondition, ToolSortTypeEnum sortType)
        {
            string keys;
            int sysId;
            string sortCode;
            IList<Tool_productsInfo> tools;
            if (GetConditions(listCondition, out keys, out sysId, out sortCode))
            {
                tools = _findToolDao.FindToolNoPage(keys, sysId, sortCode, (int)sortType);
            }
            else
            {
                tools = _findToolDao.FindAllToolNoPage((int)sortType);
            }
            return ToViewEntities(tools);
        }

        /// <summary>
        /// 取出查找条件；没有任何条件时返回 false
        /// </summary>
        private static bool GetConditions(IList<ConditionViewEntity> listCondition, out string keys, out int sysId, out string sortCode)
        {
            keys = string.Empty;
            sysId = 0;
            sortCode = string.Empty;
            if (listCondition == null)
            {
                return false;
            }
            foreach (ConditionViewEntity condition in listCondition)
            {
                switch (condition.ConditionType)
                {
                    case ConditionTypeEnum.Keys:
                        keys = (condition.ConditionValue ?? string.Empty).Trim();
                        break;
                    case ConditionTypeEnum.ToolSort:
                        sortCode = condition.ConditionValue ?? string.Empty;
                        break;
                    case ConditionTypeEnum.SysType:
                        sysId = DataConvert.ToInt(condition.ConditionValue);
                        break;
                }
            }
            return !string.IsNullOrEmpty(keys) || !string.IsNullOrEmpty(sortCode) || sysId != 0;
        }

        private static IList<ToolViewEntity> ToViewEntities(IList<Tool_productsInfo> tools)
        {
            IList<ToolViewEntity> result = new List<ToolViewEntity>();
            if (tools == null)
            {
                return result;
            }
            for (int i = 0; i < tools.Count; i++)
            {
                ToolViewEntity entity = new ToolViewEntity();
                entity.Code = tools[i].Code;
                entity.Name = tools[i].Name;
                entity.ToolInfo = tools[i];
                entity.IndexNum = i + 1;
                result.Add(entity);
            }
            return result;
        }
    }
}
