// IDownloadDeleveryByShopPresenter: no part of this tool holds it; this tool's copy of the Kuaishou order tool's class of the same name (projects/jalrero.KSOrderPrint/IPresenter/IDownloadDeleveryByShopPresenter.cs), in this tool's namespace.
// IDownloadDeleveryByShopPresenter: the presenter interface of DownloadDeleveryByShopPresenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.DOUYINOrderPrint.IService;
using jalrero.DOUYINOrderPrint.View;

namespace jalrero.DOUYINOrderPrint.IPresenter
{
    public interface IDownloadDeleveryByShopPresenter
    {
        DialogResult Satrt(IList<BeanWithImg> beanWithImgs);
        void DownloadDelevery(int shoId);
        void Dispose();
    }
}
