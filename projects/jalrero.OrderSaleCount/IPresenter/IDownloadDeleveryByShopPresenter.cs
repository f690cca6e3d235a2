// IDownloadDeleveryByShopPresenter: the interface of the order query tool's DownloadDeleveryByShopPresenter (no part holds it), written from its implementer's public members.
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Windows.Forms;
using jalrero.OrderSaleCount.IPresenter;
using jalrero.OrderSaleCount.IService;
using jalrero.OrderSaleCount.View;

namespace jalrero.OrderSaleCount.IPresenter
{
    public interface IDownloadDeleveryByShopPresenter
    {
        DialogResult Satrt(IList<BeanWithImg> beanWithImgs);
        void DownloadDelevery(int shoId);
        void Dispose();
    }
}
