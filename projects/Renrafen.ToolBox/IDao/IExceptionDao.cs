/*
 * Uploads an error string and reads the latest-used tool and the full list of client tools.
 */
namespace Renrafen.ToolBox.IDao
{
    using Renrafen.ToolBox.Common;
    using System.Collections.Generic;
    using Renrafen.ToolBox.DbEntity;

    /// <summary>
    /// 用途：IExceptionDao
    /// </summary>
    internal interface IExceptionDao : IDaoBase
    {
        void UploadErrInfo(string error);

        Tool_latestUse GetLatestUseTool();

        IList<Tool_productsInfo> GetAllClientTool();

        
    }
}
