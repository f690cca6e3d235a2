using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.WirelessDesc.Common;
using jalrero.WirelessDesc.DbEntity;
using jalrero.WirelessDesc.IPresenter;
using jalrero.WirelessDesc.IView;
using jalrero.WirelessDesc.IService;
using jalrero.WirelessDesc.View;

namespace jalrero.WirelessDesc.IPresenter
{
    public interface IDownLoadItemDetailPresemter
    {
        void Start(IList<Sp_waitDownloadItem> listSpWaitDownLoadItem);
    }
}
