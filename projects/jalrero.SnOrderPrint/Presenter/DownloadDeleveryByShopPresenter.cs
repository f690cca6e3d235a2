// DownloadDeleveryByShopPresenter: the Suning tool's copy of the MT tool's (projects/jalrero.MTOrderPrint/Presenter/DownloadDeleveryByShopPresenter.cs); no Suning part holds it.
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.SnOrderPrint.IPresenter;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;

namespace jalrero.SnOrderPrint.Presenter
{
    /// <summary>
    /// Presenter for downloading deliveries one shop at a time; the view is created on first use.
    /// </summary>
    public class DownloadDeleveryByShopPresenter : IDownloadDeleveryByShopPresenter
    {
        private readonly IDownloadDeleveryByShopService _downloadDeleveryByShopService;

        private DownloadDeleveryByShopView _downloadDeleveryByShopView;

        public DownloadDeleveryByShopPresenter(IDownloadDeleveryByShopService downloadDeleveryByShopService)
        {
            _downloadDeleveryByShopService = downloadDeleveryByShopService;
        }

        #region properties

        public DownloadDeleveryByShopView View 
        {
            get
            {
                if (_downloadDeleveryByShopView == null)
                {
                    _downloadDeleveryByShopView=new DownloadDeleveryByShopView();
                    _downloadDeleveryByShopView.Presenter = this;
                }
                return _downloadDeleveryByShopView;
            }
        }

        #endregion properties

        /// <summary>
        /// The returned value is the dialog result of the view.
        /// </summary>
        public DialogResult Satrt(IList<BeanWithImg> beanWithImgs)
        {
            View.BindView(beanWithImgs);
            return View.ShowDialog();
        }

        public void DownloadDelevery(int shoId)
        {
            _downloadDeleveryByShopService.DownloadDelevery(shoId);
        }

        /// <summary>
        /// The view is not disposed here, only unlinked from this presenter; Dispose assumes the
        /// view was created.
        /// </summary>
        public void Dispose()
        {
            _downloadDeleveryByShopView.Presenter = null;
            _downloadDeleveryByShopView = null;
        }
    }
}
