/*
 * Shows a modal dialog listing shops from which the user starts a delevery download for one shop
 * id, passed straight to the service. Satrt binds the shop list to the view, created on first use
 * with this presenter attached, and returns the dialog result.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.DOUYINOrderPrint.IPresenter;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.DOUYINOrderPrint.Presenter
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

        public DialogResult Satrt(IList<BeanWithImg> beanWithImgs)
        {
            View.BindView(beanWithImgs);
            return View.ShowDialog();
        }

        public void DownloadDelevery(int shoId)
        {
            // The shop id from the view is forwarded unchanged to the service.
            _downloadDeleveryByShopService.DownloadDelevery(shoId);
        }

        public void Dispose()
        {
            // Dispose only detaches the presenter and drops the reference, so the next View access
            // builds a new form.
            _downloadDeleveryByShopView.Presenter = null;
            _downloadDeleveryByShopView = null;
        }
    }
}
