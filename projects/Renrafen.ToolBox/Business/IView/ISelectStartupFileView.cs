using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Business.IView
{
    /// <summary>
    /// 选择启动程序
    /// </summary>
    internal interface ISelectStartupFileView : Common.IViewBase
    {
        /// <summary>
        /// 弹出自定义页面
        /// </summary>
        void ShowViewUseDialog(string toolCode, string toolName, string exeName, bool canSetupOnline,out bool needSetupOnline,out string startupFile);
    }
}
