/*
 * Shows the details of one tool and handles two actions on it. Start loads the tool, its sort text
 * and its ProductAsk list from the service by tool code, and passes all three to the view
 * together. Opening asks the main presenter from ObjectGetter to open the tool, and a suggestion
 * opens a feedback page in the default browser.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Renrafen.ToolBox.Presenter
{
    class ViewToolPresenter : IViewToolPresenter
    {
        private IViewToolView _viewToolView = null;

        private IViewToolService _viewToolService = null;

        public ViewToolPresenter(IViewToolView viewToolView, IViewToolService viewToolService)
        {
            _viewToolView = viewToolView;
            // Registers this presenter on the view so the view can call back into it.
            _viewToolView.Presenter = this;
            _viewToolService = viewToolService;
        }

        public UserControl View
        {
            get { return _viewToolView as UserControl; }
        }

        public void Start(String toolCode)
        {
            ToolViewEntity toolViewEntity = _viewToolService.GetToolByCode(toolCode);
            string toolSorts = _viewToolService.GetToolSorts(toolCode);
            IList<ProductAskViewEntity> productAsks = _viewToolService.GetProductAsks(toolCode);
            _viewToolView.ShowTool(toolViewEntity, toolSorts, productAsks);
        }

        public void OnOpenTool(String toolCode, String toolName)
        {
            // A null or empty code is ignored; otherwise the tool opens with null arguments.
            if (String.IsNullOrEmpty(toolCode))
            {
                return;
            }
            IMainPresenter mainPresenter = ObjectGetter.GetPresenter<IMainPresenter>();
            mainPresenter.OpenTool(toolCode, toolName, null);
        }

        public void OnSuggest(String toolCode, String toolName)
        {
            String url = AppConfig.GetConfig("AppConfig", "Url", "FeedBack");
            url = UrlUtil.AddParmToUrl(url, "secId", CurrentLoginUser.Sequence);
            // The tool code and name are URL-encoded before being added, while the login sequence
            // is added as is.
            url = UrlUtil.AddParmToUrl(url, "proCode", System.Web.HttpUtility.UrlEncode(toolCode));
            url = UrlUtil.AddParmToUrl(url, "proName", System.Web.HttpUtility.UrlEncode(toolName));
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
    }
}
