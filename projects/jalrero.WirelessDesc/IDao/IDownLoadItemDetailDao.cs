using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using System;
using jalrero.WirelessDesc.DbEntity;
using jalrero.WirelessDesc.IDao;

namespace jalrero.WirelessDesc.IDao
{
    /// <summary>
    /// DownLoadItemDetailDao的接口（由其实现类和调用处写出）
    /// </summary>
    public interface IDownLoadItemDetailDao
    {
        void UpdateSpWaitDownloadItem(Sp_waitDownloadItem spWaitDownloadItem);
        void AddSpGenerateItem(Renrafen.ToolBox.DbEntity.Sys_shop shop,Sp_item item);
        void SaveItemDetail(ItemDetailTaobaoViewEntity viewEntity);
    }
}
