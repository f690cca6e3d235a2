using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Commom;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Text;
using System.Threading;
using System;
using jalrero.WirelessDesc.Common;
using jalrero.WirelessDesc.DbEntity;
using jalrero.WirelessDesc.IDao;
using jalrero.WirelessDesc.IService;

namespace jalrero.WirelessDesc.IService
{
    /// <summary>
    /// DownLoadItemService的接口（由其实现类和调用处写出）
    /// </summary>
    public interface IDownLoadItemService
    {
        IList<Sp_waitDownloadItem> GetAllWaitDownloadItem(int taskId, int shopId);
        void StartDownload(IList<Sp_waitDownloadItem> listWaitDownloadItem);
        void DownloadItem(object items);
        void StopDownload();
        string ToolCode { get; }
        event ProgressChangedEventHandler DownloadItemInfoProgressChanged;
        event DownloadEndEventHandler DownloadEnd;
    }
}
