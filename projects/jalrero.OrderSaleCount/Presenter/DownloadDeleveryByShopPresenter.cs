/*
 * Runs a modal dialog that downloads sender addresses shop by shop and forwards each shop id to
 * the service. The view is created on first access, and Satrt binds the shop list and returns the
 * dialog result. Dispose detaches and drops the view, so the next Satrt builds a fresh one.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using jalrero.OrderSaleCount.DbEntity;

namespace jalrero.OrderSaleCount.Presenter
{
    public class DownloadDeleveryByShopPresenter : IDownloadDeleveryByShopPresenter
    {
        private readonly  IDownloadDeleveryByShopService _downloadDeleveryByShopService;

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
            // The dialog result is returned so the caller can decide whether to reload its own
            // data.
            return View.ShowDialog();
        }

        public void DownloadDelevery(int shoId)
        {
            _downloadDeleveryByShopService.DownloadDelevery(shoId);
        }

        public void Dispose()
        {
            // Reads the field directly, so it expects a view created by an earlier Satrt.
            _downloadDeleveryByShopView.Presenter = null;
            _downloadDeleveryByShopView = null;
        }
    }
}
