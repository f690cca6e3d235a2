using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.ToTaoBaoDataPackage.IPresenter
{
    /// <summary>
    /// 选择要下载的商品（网店的商品列表刷新后开始）
    /// </summary>
    public interface ISelectCreateDescItemPresenter
    {
        void Start();
        void SearchShopItem(string itemNameOrCode, string sortId, bool excludeCreateDesc);
        void ClearHistoryData();
        void SaveAndStartDownLoad(IList<Sp_waitDownloadItem> listWaitDownLoadItem);
        void GoHomePage();
    }
}
