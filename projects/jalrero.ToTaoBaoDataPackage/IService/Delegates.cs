// jalrero.ToTaoBaoDataPackage.IService: the event delegates of the tool's detail download, written from their callers (DownLoadItemService, DownLoadItemDetailPresemter) after the video tool's copy.
using jalrero.ToTaoBaoDataPackage.DbEntity;

namespace jalrero.ToTaoBaoDataPackage.IService
{
    /// <summary>下载进度改变</summary>
    public delegate void ProgressChangedEventHandler(ProgressBarViewEntity entity);

    /// <summary>下载结束</summary>
    public delegate void DownloadEndEventHandler();

    /// <summary>在界面线程上触发下载结束事件</summary>
    public delegate void FireDownloadEndDel();

    /// <summary>在界面线程上触发下载进度事件</summary>
    public delegate void FireProgressChangedDel(ProgressBarViewEntity viewEntity);
}

namespace jalrero.ToTaoBaoDataPackage.IService
{
    // The picture move's and the picture check's events (PicMoveService, PicMoveCheckService, their presenters), written from them.
    using System.Collections.Generic;
    using jalrero.ToTaoBaoDataPackage.DbEntity;
    using Renrafen.Tool.ComModule.DbEntity;

    /// <summary>一件商品的搬家进度改变</summary>
    public delegate void PicMoveChanged(PicMoveItemViewEntity picMoveItem);

    /// <summary>搬家完成；urgentErrOccor 表示出现了使搬家停止的错误，urgentErrInfo 为其说明</summary>
    public delegate void PicMoveEnded(int successCount, int failCount, bool urgentErrOccor, string urgentErrInfo);

    /// <summary>总进度改变</summary>
    public delegate void CheckProgressChanged(int uploadedCount, string uploadProgressInfo);

    /// <summary>图片审核开始（总数已知）</summary>
    public delegate void InitalPicMoveCheckEventHandler(ProgressBarViewEntity viewEntity);

    /// <summary>图片审核进度改变</summary>
    public delegate void PicMoveCheckProgressChangedEventHandler(ProgressBarViewEntity viewEntity);

    /// <summary>图片审核结束：需要搬家的商品及其图片数</summary>
    public delegate void PicMoveCheckEndEventHandler(Dictionary<int, string> dicItemIdAndNeedMovePicCount, Sp_task spTask);

    /// <summary>在界面线程上触发图片审核的事件</summary>
    public delegate void InitalPicMoveCheck(ProgressBarViewEntity viewEntity);

    public delegate void FireProgressChanged(ProgressBarViewEntity viewEntity);

    public delegate void FirePicMoveCheckEnd(Dictionary<int, string> dicItemIdAndNeedMovePicCount, Sp_task spTask);
}
