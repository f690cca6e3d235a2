/*
 * Declares a tool search service. It returns sort and system filter lists, each with a default
 * given through an out parameter, and searches by conditions and sort type.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
using System.Collections.Generic;
using Renrafen.CommonUtil;
namespace Renrafen.ToolBox.IService
{
    internal interface IFindToolService : IServiceBase
    {
        //得到查询条件
        IList<Bean> GetToolSortList(out Bean defaultToolSort);

        IList<Bean> GetToolSysList(out Bean defaultToolSys);
        //查询
        IList<ToolViewEntity> FindTool(IList<ConditionViewEntity> listCondition, ToolSortTypeEnum sortType, int page, out int totalPage);

        /// <summary>
        /// Takes the same conditions and sort type as FindTool, but no page number or total-page
        /// output.
        /// </summary>
        IList<ToolViewEntity> FindToolNoPage(IList<ConditionViewEntity> listCondition, ToolSortTypeEnum sortType);
    }
}
