/*
 * Declares the main window contract, which hosts ToolViewBase pages. Each page is looked up, shown
 * or closed by a tool code plus optional string arguments. Initial passes in the unread message
 * count along with the version, backFile and expiry values.
 */
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using System;
using System.Collections.Generic;

namespace Renrafen.ToolBox.IView
{
    interface IMainView:IViewBase
    {
        /// <summary>
        /// 主界面的Presenter
        /// </summary>
        IMainPresenter Presenter
        {
            get;
            set;
        }
        void CloseToolView(string toolCode, params String[] args);
        /// <summary>
        /// Takes the same tool code and arguments as CloseToolView but returns a bool.
        /// </summary>
        bool CloseToolViews(string toolCode, params String[] args);
        void ShowUseDialog();
        /// <summary>
        /// 初始化这个View
        /// </summary>
        void Initial(int noReadMsgCount, String ver,String mainVer, String backFile, String exparydate, int exparyday);
        /// <summary>
        /// disposeWhenRemove tells the view whether to dispose the page once it is removed.
        /// </summary>
        void AddToolView(ToolViewBase toolView, bool disposeWhenRemove);
        ToolViewBase GetToolView(string toolCode, params String[] args);
        /// <summary>
        /// 获取当前工具界面,取不到为null
        /// </summary>
        ToolViewBase GetCurrentTool();
        /// <summary>
        /// 切换显示工具界面
        /// </summary>
        /// <param name="toolCode">工具编码</param>
        /// <param name="args">带入参数</param>
        void DisplayPage(string toolCode, params String[] args);
        void DisplayErrMessage(String message);
        void MsgPollingInitial(System.Collections.Generic.IDictionary<string, string> dicMsg);
    }
}
