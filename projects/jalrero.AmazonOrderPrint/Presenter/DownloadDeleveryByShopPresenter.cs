/*
 * Shows a modal dialog listing per-shop items and passes the download request for a chosen shop id
 * on to the service. Satrt binds the items into the view, created on first use, before showing it,
 * and the view calls DownloadDelevery back through its Presenter property. Dispose only breaks the
 * link between view and presenter.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.AmazonOrderPrint.IPresenter;
using jalrero.AmazonOrderPrint.IService;
using jalrero.AmazonOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.AmazonOrderPrint.Presenter
{
    public class DownloadDeleveryByShopPresenter : IDownloadDeleveryByShopPresenter
    {
        private readonly IDownloadDeleveryByShopService _downloadDeleveryByShopService;
        private DownloadDeleveryByShopView _downloadDeleveryByShopView;

        public DownloadDeleveryByShopPresenter(IDownloadDeleveryByShopService downloadDeleveryByShopService)
        {
            _downloadDeleveryByShopService = downloadDeleveryByShopService;
        }
        /// <summary>
        /// The first access creates the form and sets its Presenter so the dialog can reach
        /// DownloadDelevery; later calls return the same form.
        /// </summary>
        public DownloadDeleveryByShopView View
        {
            get { 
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
            _downloadDeleveryByShopService.DownloadDelevery(shoId);
        }

        public void Dispose()
        {
            // Clears both references without disposing the form; View must already have been
            // created, since the field is dereferenced directly.
            _downloadDeleveryByShopView.Presenter = null;
            _downloadDeleveryByShopView = null;
        }
    }
}
