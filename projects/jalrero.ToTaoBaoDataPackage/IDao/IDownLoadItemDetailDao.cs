using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using System;
using jalrero.ComModule.DbEntity;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using jalrero.ToTaoBaoDataPackage.IDao;

namespace jalrero.ToTaoBaoDataPackage.IDao
{
    /// <summary>What the tool's DownLoadItemDetailDao offers its callers (written from the class in the part folder).</summary>
    public interface IDownLoadItemDetailDao
    {
        void SaveItemDetail(jalrero.ToTaoBaoDataPackage.DbEntity.ItemDetailTaobaoViewEntity viewEntity);
        void UpdateSpWaitDownloadItem(Renrafen.Tool.ComModule.DbEntity.Sp_waitDownloadItem spWaitDownloadItem);
        void AddSpGenerateItem(Renrafen.ToolBox.DbEntity.Sys_shop shop, Sp_item item);
    }
}
