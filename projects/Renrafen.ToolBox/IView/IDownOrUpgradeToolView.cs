/*
 * Declares the download/upgrade page, which keeps one progress bar per tool. Each bar is added,
 * updated and removed by its toolCode.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using System;
using System.Windows.Forms;

namespace Renrafen.ToolBox.IView
{
    interface IDownOrUpgradeToolView: IViewBase
    {
        /// <summary>
        /// 下载或升级工具的Presenter
        /// </summary>
        IDownOrUpgradeToolPresenter Presenter { set; get; }

        UserControl ToUserControl();

        void AddDownOrUpgradeProgressBar(string toolCode, string toolName, String taskInfo);

        void RemoveAllProgressBar();

        void RemoveProgressBar(string toolCode);

        /// <summary>
        /// Updates the bar added earlier for the same toolCode; maxValue and curValue set its range
        /// and position.
        /// </summary>
        void SetDownOrUpgradeProgress(string toolCode, int maxValue, int curValue, string curProgressInfo, String taskInfo);
    }
}
