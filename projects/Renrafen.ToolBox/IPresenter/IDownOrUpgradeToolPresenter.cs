/*
 * Declares a presenter that exposes its view and checks a tool code against its files. It starts a
 * download or upgrade with those files, reports a count, and raises an event carrying success,
 * code and name when finished.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ApiClient.Upgrade;
using System.Collections.Generic;
using System.Windows.Forms;
namespace Renrafen.ToolBox.IPresenter
{
    public delegate void DownloadOrUpgradeFinishEventHandler(bool downloadOrUpgradeSuc, string toolCode, string toolName);

    internal interface IDownOrUpgradeToolPresenter : IPresenterBase
    {
        UserControl DownOrUpgradeToolView { get; }

        /// <summary>
        /// The files output has the type DownloadOrUpgradeTool takes, so a caller can pass it
        /// straight on.
        /// </summary>
        bool NeedDownloadOrUpgrade(string toolCode, out IList<FileBean> files, out string startFile);

        bool InDownloadOrUpgrade(string toolCode);

        void DownloadOrUpgradeTool(string toolCode, string toolName, IList<FileBean> files);

        int DownloadOrUpgradeCount();

        event DownloadOrUpgradeFinishEventHandler DownloadOrUpgradeFinish;
    }
}
