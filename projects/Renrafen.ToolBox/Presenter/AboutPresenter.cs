/*
 * Shows the about dialog. It reads a web-site address from configuration, asks the injected
 * upgrade service for tool-box information, and passes the returned note and the address to the
 * injected view.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Presenter
{
    internal class AboutPresenter : IAboutPresenter, IPresenterBase
    {
        private IUpgradeToolBoxService _upgradeToolService = null;
        private IAboutView _aboutView = null; 

        public AboutPresenter(IAboutView aboutView, IUpgradeToolBoxService upgradeToolService)
        {
            _upgradeToolService = upgradeToolService;
            _aboutView = aboutView;
        }

        public void Start()
        {
            string webSite = AppConfig.GetConfig("AppConfig", "Domain", "WebSite");
            // A missing or empty config value falls back to the built-in address.
            if (string.IsNullOrEmpty(webSite))
            {
                webSite = "http://www.product.example";
            }
            string resultNote=null, toolVersion= null;
            string resultStr = _upgradeToolService.GetToolBoxCode(out resultNote, out toolVersion); 
            _aboutView.ShowUseDialog(resultNote, webSite);  
        }
    }
}
