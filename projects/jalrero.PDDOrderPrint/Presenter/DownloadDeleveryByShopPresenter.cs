// DownloadDeleveryByShopPresenter: 从网店下载 of the sender managers (ManageDeleveryPresenter, ChooseDiffPeoplePresenter); no part of this tool holds it,
// written after the order query tool's (projects/jalrero.OrderSaleQuery/Presenter/DownloadDeleveryByShopPresenter.cs), in this tool's namespace.
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.PDDOrderPrint.IPresenter;
using jalrero.PDDOrderPrint.IService;
using jalrero.PDDOrderPrint.View;
using Renrafen.CommonUtil;

namespace jalrero.PDDOrderPrint.Presenter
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
            _downloadDeleveryByShopService.DownloadDelevery(shoId);
        }

        public void Dispose()
        {
            _downloadDeleveryByShopView.Presenter = null;
            _downloadDeleveryByShopView = null;
        }
    }
}
