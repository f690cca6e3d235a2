// IDownloadDeleveryByShopPresenter: the presenter interface of DownloadDeleveryByShopPresenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System;
using jalrero.OrderPrint.DbEntity;
using jalrero.OrderPrint.IPresenter;
using jalrero.OrderPrint.IService;
using jalrero.OrderPrint.View;

namespace jalrero.OrderPrint.IPresenter
{
    public interface IDownloadDeleveryByShopPresenter
    {
        DialogResult Satrt(IList<BeanWithImg> beanWithImgs);
        void DownloadDelevery(int shoId);
        void Dispose();
    }
}
