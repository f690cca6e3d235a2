/*
 * Shows a dialog that lists shops with their images and, when the dialog asks, has the service
 * download delivery data for one shop id. Satrt binds the list to a view created on first use and
 * blocks until the dialog closes. Dispose detaches and clears the view, so the next Satrt builds a
 * new one.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderSaleQuery.IPresenter;
using jalrero.OrderSaleQuery.IService;
using jalrero.OrderSaleQuery.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderSaleQuery.Presenter
{
    public class DownloadDeleveryByShopPresenter : IDownloadDeleveryByShopPresenter
    {
        private readonly IDownloadDeleveryByShopService _downloadDeleveryByShopService;
        private DownloadDeleveryByShopView _downloadDeleveryByShopView;

        public DownloadDeleveryByShopPresenter(IDownloadDeleveryByShopService downloadDeleveryByShopService)
        {
            _downloadDeleveryByShopService = downloadDeleveryByShopService;
        }

        public DownloadDeleveryByShopView View
        {
            get
            {
                if (_downloadDeleveryByShopView == null)
                {
                    _downloadDeleveryByShopView = new DownloadDeleveryByShopView();
                    _downloadDeleveryByShopView.Presenter = this;
                }
                return _downloadDeleveryByShopView;
            }
        }

        /// <summary>
        /// Returns the dialog result unchanged. ManageDeleveryPresenter reloads its address list
        /// only when this result is OK.
        /// </summary>
        public DialogResult Satrt(IList<BeanWithImg> beanWithImgs)
        {
            View.BindView(beanWithImgs);
            return View.ShowDialog();
        }

        public void DownloadDelevery(int shoId)
        {
            // The id comes from the view while its dialog is open; this call passes it through
            // without checking it.
            _downloadDeleveryByShopService.DownloadDelevery(shoId);
        }

        public void Dispose()
        {
            _downloadDeleveryByShopView.Presenter = null;
            _downloadDeleveryByShopView = null;
        }
    }
}
