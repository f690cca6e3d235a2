// IDownloadDeleveryByShopPresenter: the presenter interface of DownloadDeleveryByShopPresenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System;
using jalrero.VPHOrderPrint.DbEntity;
using jalrero.VPHOrderPrint.IPresenter;
using jalrero.VPHOrderPrint.IService;
using jalrero.VPHOrderPrint.View;

namespace jalrero.VPHOrderPrint.IPresenter
{
    public interface IDownloadDeleveryByShopPresenter
    {
        DialogResult Satrt(IList<BeanWithImg> beanWithImgs);
        void DownloadDelevery(int shoId);
        void Dispose();
    }
}
