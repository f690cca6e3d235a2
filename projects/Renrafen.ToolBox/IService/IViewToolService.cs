/*
 * Declares lookups keyed by tool code for the tool view: the tool entity, its sort string and its
 * product ask list.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;
 

namespace Renrafen.ToolBox.IService
{
    /// <summary>
    /// 工具展示服务接口
    /// </summary>
    interface IViewToolService : IServiceBase
    {
        /// <summary>
        /// 通过工具代码获取工具
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        ToolViewEntity GetToolByCode(string code);

        string GetToolSorts(string toolCode);

        IList<ProductAskViewEntity> GetProductAsks(string toolCode);
    }
}
