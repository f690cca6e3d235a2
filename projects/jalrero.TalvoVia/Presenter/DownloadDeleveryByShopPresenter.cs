/*
 * Presenter for the dialog that lets the user pick a shop to download deliveries for. Satrt binds
 * the given items to the lazily created view, shows it modally, and returns how it closed.
 * DownloadDelevery passes the chosen shop id to the service. Dispose unlinks the view from this
 * presenter and drops it, so the next View access builds a new dialog.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.TalvoVia.Common;
using jalrero.TalvoVia.IPresenter;
using jalrero.TalvoVia.IService;
using jalrero.TalvoVia.View;
using Jalrero.OrderCommon.Common;
using Renrafen.CommonUtil;

namespace jalrero.TalvoVia.Presenter
{
    public class DownloadDeleveryByShopPresenter : IDownloadDeleveryByShopPresenter
    {
        #region Fields

        private readonly IDownloadDeleveryByShopService _downloadDeleveryByShopService;
        private DownloadDeleveryByShopView _downloadDeleveryByShopView;
        #endregion

        #region Constructors

        public DownloadDeleveryByShopPresenter(IDownloadDeleveryByShopService downloadDeleveryByShopService)
        {
            _downloadDeleveryByShopService = downloadDeleveryByShopService;
        }
        #endregion

        #region Properties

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
        #endregion

        #region Public methods
        /// <summary>
        /// 起始点
        /// </summary>
        public DialogResult Satrt(IList<BeanWithImg> beanWithImgs)
        {
            this.View.BindView(beanWithImgs);
            // The DialogResult is returned so the caller can act on whether the user confirmed or
            // cancelled.
            return this.View.ShowDialog();
        }
        /// <summary>
        /// 下载
        /// </summary>
        public void DownloadDelevery(int shoId)
        {
            // The shop id is passed straight through with no check here.
            this._downloadDeleveryByShopService.DownloadDelevery(shoId);
        }
        public void Dispose()
        {
            // This reads the field directly rather than going through View, so it needs the view
            // to have been created, for example by Satrt. Otherwise the field is null and this
            // line throws.
            _downloadDeleveryByShopView.Presenter = null;
            // Once the field is cleared, the next View access creates a fresh dialog.
            _downloadDeleveryByShopView = null;
        }
        #endregion
    }
}
