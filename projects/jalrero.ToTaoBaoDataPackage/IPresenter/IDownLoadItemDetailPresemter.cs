using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.ToTaoBaoDataPackage.IPresenter
{
    /// <summary>
    /// 下载所选商品的详情
    /// </summary>
    public interface IDownLoadItemDetailPresemter
    {
        void Start(IList<Sp_waitDownloadItem> listWaitDownLoadItem);
    }
}
