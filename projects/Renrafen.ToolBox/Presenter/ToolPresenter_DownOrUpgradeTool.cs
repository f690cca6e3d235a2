/*
 * Tool entry for the download and upgrade tool. Opening it displays the view owned by the
 * presenter from ObjectGetter, and closing it detaches every child control from the tool view.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Presenter
{
    class ToolPresenter_DownOrUpgradeTool : IToolPresenter_DownOrUpgradeTool
    {
        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            // Sets null, so this tool names no base data types to update.
            needUpdateBaseDataTypeList = null;
        }

        public void OnOpenTool(ToolViewBase toolView)
        {
            IDownOrUpgradeToolPresenter downOrUpgradeToolPresenter = ObjectGetter.GetPresenter<IDownOrUpgradeToolPresenter>();
            toolView.DisplayView(downOrUpgradeToolPresenter.DownOrUpgradeToolView);
        }


        public void OnCloseTool(bool beforeAppExit,ToolViewBase toolView, out bool cancelClose)
        {
            // Closing is never cancelled here; when the app is exiting or the view is null, the
            // controls are left in place.
            cancelClose = false;
            if (toolView != null&&!beforeAppExit)
            {
                // The controls are copied first because removing items from toolView.Controls
                // while walking it by index would shift the remaining items and skip some.
                IList<Control> listCtrls = new List<Control>();
                for (int i = 0; i < toolView.Controls.Count;i++ )
                {
                    listCtrls.Add(toolView.Controls[i]);
                }

                foreach(Control ctrl in listCtrls)
                {
                    toolView.Controls.Remove(ctrl);
                    ctrl.Parent = null;
                    if (ctrl is IDownOrUpgradeToolView)
                    {
                        (ctrl as IDownOrUpgradeToolView)?.RemoveAllProgressBar();
                    }
                }
            }
        }
    }
}
