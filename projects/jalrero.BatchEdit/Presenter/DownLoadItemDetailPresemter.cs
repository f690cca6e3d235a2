/*
 * Drives the item-detail download and the item check that follows it. Start picks a download
 * service by system id, wires its progress and end events, opens a progress view sized to the item
 * count and starts the download. When the download ends, the item check view is shown and the
 * check runs for the current task. When the check finishes, the task is marked Checked, step three
 * starts and the progress view is disposed.
 */
using System;
using System.Collections.Generic;
using jalrero.BatchEdit.IPresenter;
using jalrero.BatchEdit.IService;
using jalrero.BatchEdit.View;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.BatchEdit.DbEntity.Enum;
using Renrafen.ToolBox.Common;
using jalrero.BatchEdit.Common;
using jalrero.BatchEdit.DbEntity;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;
using Renrafen.Tool.ComModule.ItemCheck;

namespace jalrero.BatchEdit.Presenter
{
    public class DownLoadItemDetailPresemter : IDownLoadItemDetailPresemter
    {
        private IDownLoadItemDetailService _service;
        private ProgreessBarView _progreessBarView;
        private ISpTaskService _spTaskService;

        private IItemCheckPresenter _itemCheckPresenter;

        public DownLoadItemDetailPresemter(ISpTaskService spTaskService)
        {
            _spTaskService = spTaskService;
        }

        /// <summary>
        /// Created on first use; ItemCheckFinished disposes it and clears the field, so the next
        /// download gets a new view.
        /// </summary>
        private ProgreessBarView ProgreessBarView 
        {
            get {
                if (_progreessBarView == null)
                {
                    _progreessBarView = new ProgreessBarView();
                }
                return _progreessBarView;
            }
        }

        //显示检查第三部界面
        private IThirdStepEditItemPresenter ThirdStepEditItemPresenter{
            get { return ObjectGetter.GetPresenter<IThirdStepEditItemPresenter>(); }
        }

        private IItemCheckPresenter ItemCheckPresenter
        {
            get
            {
                // The CheckFinished handler and the tool code are attached only when the presenter
                // is first fetched, so the handler is added once however many checks run.
                if(_itemCheckPresenter == null)
                {
                    _itemCheckPresenter = ObjectGetter.GetPresenter<IItemCheckPresenter>();
                    _itemCheckPresenter.CheckFinished +=
                        ItemCheckFinished;
                    _itemCheckPresenter.ToolCode = CommonData.ToolCode;
                }
                return _itemCheckPresenter;
            }
        }

        public void Start(int sysId, IList<Sp_waitDownloadItem> listWaitDownloadItem)
        { 
            //判断商品类型
            if (sysId == (int)SysInfoEnum.JalreRo)
            {
                // Only the JalreRo id selects its own service; every other sysId falls through to
                // the GuanjiaCn service.
                _service = ObjectGetter.GetServiceByName<IDownLoadItemDetailService>(SysInfoEnum.JalreRo.ToString());
            }
            else
            {
                _service = ObjectGetter.GetServiceByName<IDownLoadItemDetailService>(SysInfoEnum.GuanjiaCn.ToString());
            }

            //绑定
            _service.DownloadItemInfoProgressChanged += DownloadItemInfoProgressChanged;
            _service.DownloadEnd += DownloadEnd;
            
            //显示进度条窗口
            ProgreessBarView.ShowView();
            ProgressBarViewEntity entity = new ProgressBarViewEntity();
            entity.ProgressInfo = "正在初始化数据";
            // The bar runs from 0 to the number of items, so an empty list gives a maximum of 0.
            entity.MaxValue = listWaitDownloadItem.Count;
            entity.CurValue = 0;
            entity.TaskInfo = "正在下载商品详情，以便使用，请稍候";
            ProgreessBarView.InitialView(entity);
            //开启下载线程
            _service.StartDownload(listWaitDownloadItem);
        }

        private void DownloadItemInfoProgressChanged(ProgressBarViewEntity entity)
        {
            ProgreessBarView.SetProgress(entity);
        }

        private void DownloadEnd()
        {
            //显示商品检查View，开始检查下载完成的商品
            ToolViewBase toolView = CommonData.ToolView;
            // Without a tool view the check still starts; only its view is not shown.
            if (toolView != null)
            {
                //得到显示视图
                toolView.DisplayView(ItemCheckPresenter.DisplayView);
            }

            //开始检查
            ItemCheckPresenter.Start(CommonData.Task.Id);  
        }

        private void ItemCheckFinished(IList<int> listItemIds)
        {
            //更新任务状态
            Sp_task task = CommonData.Task;
            // Saving Checked makes a resumed task go straight to step three through the resume
            // screen's StartNextStep.
            task.Uploadstate = (int) UploadStateEnum.Checked;
            task.Modifytime = DateTime.Now;
            _spTaskService.UpdateTask(task);

            //开始下一步进行编辑商品
            ThirdStepEditItemPresenter.Start();

            // Uses the field rather than the property so that no view is created only to be
            // disposed.
            if (_progreessBarView != null)
            {
                _progreessBarView.Dispose();
                _progreessBarView = null;
            }
        }


    }
}
