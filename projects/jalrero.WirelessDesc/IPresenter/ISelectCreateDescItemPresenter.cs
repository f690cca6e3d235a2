using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.WirelessDesc.Common;
using jalrero.WirelessDesc.DbEntity;
using jalrero.WirelessDesc.IPresenter;
using jalrero.WirelessDesc.IService;
using jalrero.WirelessDesc.View;
using Renrafen.Tool.ComModule.PicMove;
using System;
using Renrafen.ToolBox.Tool;
using Renrafen.CommonUtil;
using System.Collections.Generic;

namespace jalrero.WirelessDesc.IPresenter
{
    public interface ISelectCreateDescItemPresenter
    {
        void Start();
        void SearchShopItem(string itemNameOrCode, string sortId, bool excludeCreateDesc);
        void ClearHistoryData();
        void SaveAndStartDownLoad(IList<Sp_waitDownloadItem> listWaitDownLoadItem);
        void GoHomePage();
    }
}
