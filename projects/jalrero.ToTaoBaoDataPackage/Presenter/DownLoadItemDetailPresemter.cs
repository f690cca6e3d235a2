using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;
using jalrero.ToTaoBaoDataPackage.Common;
using jalrero.ToTaoBaoDataPackage.DbEntity;
using jalrero.ToTaoBaoDataPackage.IPresenter;
using jalrero.ToTaoBaoDataPackage.IService;
using jalrero.ToTaoBaoDataPackage.View;

namespace jalrero.ToTaoBaoDataPackage.Presenter
{
    /// <summary>
    /// 下载所选商品详情Presenter：显示进度，下载结束后进入下载结果（写在主图视频工具的同名Presenter之后）
    /// </summary>
    public class DownLoadItemDetailPresemter : IDownLoadItemDetailPresemter, IPresenterBase
    {
        private ISPTaskService _spTaskService;
        private IDownLoadItemService _downLoadItemService;
        private ProgreessBarView _progreessBarView;

        public DownLoadItemDetailPresemter(IDownLoadItemService downLoadItemService, ISPTaskService spTaskService)
        {
            _downLoadItemService = downLoadItemService;
            _spTaskService = spTaskService;
            _downLoadItemService.DownloadItemInfoProgressChanged += new ProgressChangedEventHandler(ProgressChangedEvent);
            _downLoadItemService.DownloadEnd += new DownloadEndEventHandler(DownLoadEndEvent);
        }

        public void ProgressChangedEvent(ProgressBarViewEntity viewEntity)
        {
            _progreessBarView.SetProgress(viewEntity);
        }

        public void DownLoadEndEvent()
        {
            ObjectGetter.GetPresenter<IDownLoadResultPresenter>().Start();
        }

        public void Start(IList<Sp_waitDownloadItem> listSpWaitDownLoadItem)
        {
            if (listSpWaitDownLoadItem == null || listSpWaitDownLoadItem.Count == 0)
            {
                listSpWaitDownLoadItem = _downLoadItemService.GetAllWaitDownloadItem(CommonData.Task.Id, CommonData.Task.Shopid);
            }

            Sp_task spTask = CommonData.Task;
            spTask.Uploadstate = 3;
            spTask.Modifytime = DateTime.Now;
            _spTaskService.UpdateTask(spTask);

            _progreessBarView = new ProgreessBarView();
            _progreessBarView.ShowView();
            ProgressBarViewEntity progressBarViewEntity = new ProgressBarViewEntity();
            progressBarViewEntity.ProgressInfo = "正在初始化";
            progressBarViewEntity.MaxValue = listSpWaitDownLoadItem.Count;
            progressBarViewEntity.CurValue = 0;
            progressBarViewEntity.TaskInfo = "正在下载选中的商品详情，请稍候";
            _progreessBarView.InitialView(progressBarViewEntity);

            _downLoadItemService.StartDownload(listSpWaitDownLoadItem);
        }
    }
}
