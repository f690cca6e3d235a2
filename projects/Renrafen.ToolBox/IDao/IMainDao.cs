/*
 * Reads the unread message count, whether any tool has been used, and a tool and its related tools
 * by code; also bumps use counts.
 */
namespace Renrafen.ToolBox.IDao
{
    using Renrafen.ToolBox.Common;
    using System.Collections.Generic;
    using Renrafen.ToolBox.DbEntity;

    /// <summary>
    /// 用途：IMainDao
    /// </summary>
    internal interface IMainDao : IDaoBase
    {
        int GetNotReadMsgCount();

        bool UseToolEver();

        Tool_productsInfo GetToolByCode(string toolCode);

        IList<Tool_rel> GetRelToolsByCode(string toolCode);

        /// <summary>
        /// 给这个工具的使用量加1
        /// </summary>
        void UpdateUseNumer(string toolCode);
    }
}
