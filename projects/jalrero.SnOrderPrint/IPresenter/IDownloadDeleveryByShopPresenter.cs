// IDownloadDeleveryByShopPresenter: the presenter interface of DownloadDeleveryByShopPresenter, written from it and its callers (no part holds it).
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System;
using jalrero.SnOrderPrint.DbEntity;
using jalrero.SnOrderPrint.IPresenter;
using jalrero.SnOrderPrint.IService;
using jalrero.SnOrderPrint.View;

namespace jalrero.SnOrderPrint.IPresenter
{
    public interface IDownloadDeleveryByShopPresenter
    {
        DialogResult Satrt(IList<BeanWithImg> beanWithImgs);
        void DownloadDelevery(int shoId);
        void Dispose();
    }
}
