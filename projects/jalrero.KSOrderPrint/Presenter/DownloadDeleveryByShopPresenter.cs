/*
 * Presenter for the shop-based delivery download dialog. It creates the view on first use, binds
 * the shop list the caller passes in, shows the dialog modally and forwards the chosen shop id to
 * IDownloadDeleveryByShopService. ManageDeleveryPresenter calls Satrt and then Dispose.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.KSOrderPrint.IPresenter;
using jalrero.KSOrderPrint.IService;
using jalrero.KSOrderPrint.View;
using Renrafen.CommonUtil;

namespace jalrero.KSOrderPrint.Presenter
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
                    _downloadDeleveryByShopView= new DownloadDeleveryByShopView();
                    _downloadDeleveryByShopView.Presenter = this; 
                }
                return _downloadDeleveryByShopView;
            }
        }

        public DialogResult Satrt(IList<BeanWithImg> beanWithImgs)
        {
            // Binding happens before ShowDialog, so the list is filled when the dialog appears;
            // the caller uses the dialog result to decide whether to refresh.
            View.BindView(beanWithImgs);
            return View.ShowDialog();
        }

        public void DownloadDelevery(int shoId)
        {
            _downloadDeleveryByShopService.DownloadDelevery(shoId);
            
        }

        public void Dispose()
        {
            _downloadDeleveryByShopView.Presenter = null;
            // Nulling the field makes the next View access build a new form, so a Satrt after
            // Dispose starts from a fresh dialog.
            _downloadDeleveryByShopView = null;
        }
    }
}
