/*
 * Keeps process-wide registries of tool views and tool operation objects, keyed by the tool view's
 * Code. Intial fills both maps for one code and hands that code's database connection string to
 * ToolServer. The getters look entries up by the same code, so other parts of the module can find
 * a tool's view, operation object or caption from a ToolCode string alone. Unknown codes give
 * null, or an empty string for the name.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Tool;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.UploadItemStep.Common
{
    /// <summary>
    /// 工具信息。
    /// </summary>
    public static class ToolInfo
    {
        /// <summary>
        /// Holds one view per tool code; a second Intial call with the same code replaces the
        /// earlier entry.
        /// </summary>
        private static Dictionary<string, ToolViewBase> _dicToolView = new Dictionary<string, ToolViewBase>();
     
        private static Dictionary<string, ToolOperate> _dicToolOperate = new Dictionary<string, ToolOperate>();

        /// <summary>
        /// 设置工具信息。
        /// </summary>
        /// <param name="toolView"></param>
        /// <param name="dbConnString"></param>
        public static void Intial(ToolViewBase toolView, string dbConnString, ToolOperate toolOperate)
        {
            // A null view or null operation object makes the whole call do nothing, so neither map
            // nor the connection string is touched.
            if (toolView == null || toolOperate == null)
            { return; }
            // The view's Code is the key for both maps and for the connection string, so all three
            // stay aligned per tool.
            _dicToolView[toolView.Code] = toolView;
            _dicToolOperate[toolView.Code] = toolOperate;
            ToolServer.SetDdConnString(toolView.Code, dbConnString);
        }
        /// <summary>
        /// 获取工具视图。
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public static ToolViewBase GetToolView(string toolCode)
        {
            if (_dicToolView != null && _dicToolView.ContainsKey(toolCode))
            {
                return _dicToolView[toolCode];
            }
            return null;
        }
        /// <summary>
        /// 获取工具操作类。 
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public static ToolOperate GetToolOperate(string toolCode)
        {
            if (_dicToolOperate != null && _dicToolOperate.ContainsKey(toolCode))
            {
                return _dicToolOperate[toolCode];
            }
            return null;
        }
        /// <summary>
        /// 获取工具名称
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public static string GetToolName(string toolCode)
        {
            // The extra null check covers a key that is present but mapped to null, which would
            // otherwise throw when Caption is read.
            if (_dicToolView != null && _dicToolView.ContainsKey(toolCode) && _dicToolView[toolCode] != null)
            {
                return _dicToolView[toolCode].Caption;
            }
            return string.Empty;
        }
    }
}
