/*
 * Declares the skin view: ShowUseDialog receives the skins in a dictionary with a string key and
 * one SkinViewEntity per key.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.Collections.Generic;

namespace Renrafen.ToolBox.IView
{
    /// <summary>
    /// 皮肤窗口接口，L4
    /// </summary>
    interface ISkinView : IViewBase
    {
        /// <summary>
        /// 皮肤界面的Presenter
        /// </summary>
        ISkinPresenter Presenter
        {
            get;
            set;
        }

        void ShowUseDialog(Dictionary<String,SkinViewEntity> dicSkin);
    }
}
