using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.IO;
using System;
using jalrero.CreateVideo.Common;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.View;

namespace jalrero.CreateVideo.IPresenter
{
    /// <summary>
    /// SelectCreateDescItemPresenter的接口（由其实现类和调用处写出）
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
