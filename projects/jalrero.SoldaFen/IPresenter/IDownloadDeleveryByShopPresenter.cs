// IDownloadDeleveryByShopPresenter: the presenter interface of DownloadDeleveryByShopPresenter, written from it and its callers (no part holds it).
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.SoldaFen.IService;
using jalrero.SoldaFen.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.SoldaFen.IPresenter
{
    public interface IDownloadDeleveryByShopPresenter
    {
        DownloadDeleveryByShopView View { get; }
        DialogResult Satrt(IList<BeanWithImg> beanWithImgs);
        void DownloadDelevery(int shoId);
        void Dispose();
    }
}
