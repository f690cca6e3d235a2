/*
 * Opens a message window for the nested dictionary of entries when it holds at least one entry; an
 * empty dictionary shows nothing.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business.IPresenter;

using System.Collections.Generic;

namespace Renrafen.ToolBox.Presenter
{
    public class CustomMessageShowPresenter : ICustomMessageShowPresenter, IPresenterBase
    {
        /// <summary>
        /// 拼多多活动反馈
        /// </summary>
        /// <param name="dicPddActive"></param>
        public void StarCustomMessageShowView(Dictionary<string, Dictionary<string, string>> dicPddActive)
        {
            // The dictionary must not be null; only its top-level count is checked.
            if (dicPddActive.Count > 0)
            {
                Renrafen.ToolBox.View.CustomMessaeShowView customMessaeView = new Renrafen.ToolBox.View.CustomMessaeShowView();
                customMessaeView.ShowMsg(dicPddActive);
            }
            
        }
    }
}
