/*
 * Shows a modal dialog listing shops, passed in as BeanWithImg items, for downloading senders one
 * shop at a time. Satrt binds the items to a view created on first access and returns the dialog
 * result, and the view calls DownloadDelevery with a shop id. Dispose only unhooks and drops the
 * view, so the next Satrt builds a new one.
 */
using System.Collections.Generic;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;
using jalrero.OrderPrint.DbEntity;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;

namespace jalrero.OrderPrint.Presenter
{
    /// <summary>
    /// 下载发件人按店铺
    /// </summary>
    /// <date>2012-3-19</date>
    public class DownloadDeleveryByShopPresenter : IDownloadDeleveryByShopPresenter, IPresenterBase
    {
        private DownloadDeleveryByShopView _downloadDeleveryByShopView;
        private readonly IDownloadDeleveryByShopService _downloadDeleveryByShopService;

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
            // The result is returned so the caller can reload its own data only on OK.
            return View.ShowDialog();
        }

        /// <summary>
        /// 下载发件人
        /// </summary>
        /// <param name="shoId"></param>
        public void DownloadDelevery(int shoId)
        {
            // One service call per shop id. The view is not rebound afterwards.
            _downloadDeleveryByShopService.DownloadDelevery(shoId);
        }

        public void Dispose()
        {
            // Needs the view to exist already, which Satrt or any View access ensures.
            _downloadDeleveryByShopView.Presenter = null;
            _downloadDeleveryByShopView = null;
        }
    }
}
