/*
 * Drives the screen shown when there is no data. Start creates a NoDataView once, points it back
 * at this presenter and shows it. The link actions open help URLs read from configuration in the
 * default browser. OnNextImport hands control to the package-selection presenter.
 */
using jalrero.ImportTool.IPresenter;
using jalrero.ImportTool.View;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil;

namespace jalrero.ImportTool.Presenter
{
    public class NoDataPresenter : INoDataPresenter
    {
        NoDataView _view = null;
        ISelectImportPackagePresenter _selectImportPackagePresenter = null;

        public ISelectImportPackagePresenter Presenter
        {
            get
            {
                // Resolved through ObjectGetter on first access and then cached, so repeated
                // OnNextImport calls reuse one presenter instance.
                if (_selectImportPackagePresenter == null)
                {
                    _selectImportPackagePresenter = ObjectGetter.GetPresenter<ISelectImportPackagePresenter>();
                }

                return _selectImportPackagePresenter;
            }
        }


        public void LinkUse()
        {
            string url = ConfigData.GetSysConfig("AppConfig", "Help", "HowToImport", "");
            // A missing config entry falls back to the default "", and then no browser is opened.
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        public void Start()
        {
            if (_view == null)
            {
                _view = new NoDataView();
                _view.Presenter = this;
            }
            _view.ShowView();
        }

        public void Dispose()
        {
            if (_view != null)
            {
                // Detaching from Parent removes the view from its container before disposal.
                // Nulling _view lets the next Start build a fresh view.
                _view.Parent = null;
                _view.Dispose();
                _view = null;
            }
        }

        public void GetAndImportData()
        {
            string url = ConfigData.GetSysConfig("AppConfig", "Help", "HowToGetAndImportData", "");
            if (!string.IsNullOrEmpty(url))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(url);
            }
        }

        public void OnNextImport()
        {
            // Passes 0 as the id; SelectImportPackagePresenter.Start does not read its argument.
            Presenter.Start(0);
        }


    }
}
