/*
 * Shows a dialog that lists shops with images and lets the view start a delivery download for one
 * chosen shop through the service. Satrt binds the list to the view, which is created on first
 * access, and then shows it modally. Dispose only unlinks the view and drops the reference.
 */
using System.Collections.Generic;
using jalrero.DYDDOrderPrint.IPresenter;
using jalrero.DYDDOrderPrint.IService;
using System.Windows.Forms;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.DYDDOrderPrint.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace jalrero.DYDDOrderPrint.Presenter
{
    public class DownloadDeleveryByShopPresenter:IDownloadDeleveryByShopPresenter
    {
       private readonly IDownloadDeleveryByShopService _downloadDeleveryByShopService;

       private DownloadDeleveryByShopView _downloadDeleveryByShopView;

       public DownloadDeleveryByShopPresenter(IDownloadDeleveryByShopService downloadDeleveryByShopService)
       {
           _downloadDeleveryByShopService = downloadDeleveryByShopService;
       }
       /// <summary>
       /// 实例页面
       /// </summary>
       public  DownloadDeleveryByShopView View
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

        /// <summary>
        /// 启动
        /// </summary>
        /// <returns></returns>
       public DialogResult Satrt(IList<BeanWithImg> beanWithImgs)
       {
           View.BindView(beanWithImgs);
           return View.ShowDialog();               
       }

       public void DownloadDelevery(int shoId)
       {
           // The shop id chosen in the view is passed to the service as-is.
           _downloadDeleveryByShopService.DownloadDelevery(shoId);
       }

        /// <summary>
        /// 释放内存
        /// </summary>
       public void Dispose()
       {
           // The view is unlinked but not disposed here, and Dispose must follow a use of View
           // because there is no null check.
           _downloadDeleveryByShopView.Presenter = null;
           _downloadDeleveryByShopView = null;
       }
    }
}
