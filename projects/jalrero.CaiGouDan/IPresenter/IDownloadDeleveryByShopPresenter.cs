// IDownloadDeleveryByShopPresenter: no part of this tool holds it; written after the FCC tool's IDownloadDeleveryByShopPresenter (projects/jalrero.SoldaFen), itself after the Amazon tool's, with this tool's namespace.
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.CaiGouDan.IService;
using jalrero.CaiGouDan.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using static Renrafen.ToolBox.Tool.ToolServer;

namespace jalrero.CaiGouDan.IPresenter
{
    public interface IDownloadDeleveryByShopPresenter
    {
        DownloadDeleveryByShopView View { get; }
        DialogResult Satrt(IList<BeanWithImg> beanWithImgs);
        void DownloadDelevery(int shoId);
        void Dispose();
    }
}
