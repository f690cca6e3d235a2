using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using System.Collections.Generic;
using System;
using jalrero.CreateVideo.Common;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.View;

namespace jalrero.CreateVideo.IPresenter
{
    /// <summary>
    /// DownLoadItemDetailPresemter的接口（由其实现类和调用处写出）
    /// </summary>
    public interface IDownLoadItemDetailPresemter
    {
        void DownLoadEndEvent();
        void Start(IList<Sp_waitDownloadItem> listSpWaitDownLoadItem);
    }
}
