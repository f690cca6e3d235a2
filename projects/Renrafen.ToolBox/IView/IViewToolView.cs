/*
 * Declares the tool detail view: ShowTool receives a ToolViewEntity, a sorts string and a list of
 * ProductAskViewEntity to display together.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.Collections.Generic;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// 查看工具窗口， L3。
    /// </summary>
    interface IViewToolView : IViewBase
    {
        IViewToolPresenter Presenter
        {
            get;
            set;
        }
        void ShowTool(ToolViewEntity tool, String sorts, IList<ProductAskViewEntity> prdAskList);
    }
}
