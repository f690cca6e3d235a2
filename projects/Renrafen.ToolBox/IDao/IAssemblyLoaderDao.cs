/*
 * Data access for the assembly loader, returning the Tool_rel rows related to a tool code.
 */
namespace Renrafen.ToolBox.IDao
{
    using Renrafen.ToolBox.Common;
    using System.Collections.Generic;
    using Renrafen.ToolBox.DbEntity;

    /// <summary>
    /// 说明：IAssemblyLoaderDao
    /// </summary>
    internal interface IAssemblyLoaderDao : IDaoBase
    {
        IList<Tool_rel> GetRelTools(string toolCode);
    }
}
