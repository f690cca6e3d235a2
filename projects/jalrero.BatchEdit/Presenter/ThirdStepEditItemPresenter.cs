/*
 * Step three: shows the shared item list for the current task inside the step view, then starts
 * the upload. GetItemUpload loads the task's items and keeps them in a field. StartUpload writes
 * upload detail rows for that same list, so GetItemUpload has to run first. StartUpload then marks
 * the task Uploading, shows the upload view and starts the upload for the task id.
 */
using System;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.BatchEdit.IService;
using jalrero.BatchEdit.View;
using jalrero.BatchEdit.IView;
using jalrero.BatchEdit.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;
using jalrero.BatchEdit.DbEntity.Enum;
using jalrero.BatchEdit.Common;

namespace jalrero.BatchEdit.Presenter
{
    public class ThirdStepEditItemPresenter : IThirdStepEditItemPresenter
    {
        private IUploadService _uploadService;
        private ISpTaskService _spTaskService;
        /// <summary>
        /// Set only by GetItemUpload; StartUpload saves whatever list this field holds at that
        /// moment.
        /// </summary>
        private IList<Sp_item> _listItem;

        private ThirdStepEditItemView _thirdStepEditItemView;
        private IShowItemListPresenter _showItemListPresenter;

        private IUploadPresenter _uploadPresenter;

        public ThirdStepEditItemPresenter(IUploadService uploadService, ISpTaskService spTaskService) {
            _uploadService = uploadService;
            _spTaskService = spTaskService;
        }

        private ThirdStepEditItemView ThirdStepEditItemView
        {
            get
            {
                if (_thirdStepEditItemView == null)
                {
                    _thirdStepEditItemView = new ThirdStepEditItemView();
                    _thirdStepEditItemView.ThirdStepEditItemPresenter = this;
                }
                return _thirdStepEditItemView;
            }
        }

        /// <summary>
        /// The shared list presenter gets the tool code once, when first fetched, and is reused
        /// after that.
        /// </summary>
        private IShowItemListPresenter ShowItemListPresenter {
            get
            {
                if (_showItemListPresenter == null)
                {
                    _showItemListPresenter = ObjectGetter.GetPresenter<IShowItemListPresenter>();
                    _showItemListPresenter.ToolCode = CommonData.ToolCode;
                }
                return _showItemListPresenter;
            }
        }

        private IFirstStepSelectShopPresenter FirstStepSelectShopPresenter
        {
            get { return ObjectGetter.GetPresenter<IFirstStepSelectShopPresenter>(); }
        }

        /// <summary>
        /// Fetched once and kept, so every upload in this presenter's lifetime uses the same upload
        /// presenter.
        /// </summary>
        private IUploadPresenter UploadPresenter {
            get
            {
                if (_uploadPresenter == null)
                {
                    _uploadPresenter = ObjectGetter.GetPresenter<IUploadPresenter>();
                    _uploadPresenter.ToolCode = CommonData.ToolCode;
                }
                return _uploadPresenter;
            }
        }

        public void Start()
        {
            // The list presenter's view is embedded in the step view before the list is started
            // with the task.
            ThirdStepEditItemView.ShowView(ShowItemListPresenter.DisplayView);
            ShowItemListPresenter.ShowPicMove();
            ShowItemListPresenter.Start(CommonData.Task);
        }

        public void StartUpload() {
            //先保存数据库
            _uploadService.InsertUploadTaskDetail(_listItem);
            //更新任务
            Sp_task spTask = CommonData.Task;
            // Saving Uploading makes a resumed task open the upload result page, or step one when
            // nothing failed.
            spTask.Uploadstate = (int)UploadStateEnum.Uploading;
            spTask.Modifytime = DateTime.Now;
            _spTaskService.UpdateTask(spTask);

            //开始上传界面
            //显示下一步处理的界面
            ToolViewBase toolView = CommonData.ToolView;
            // Without a tool view the upload still starts; only its view is not displayed.
            if (toolView != null)
            {
                //得到显示视图
                toolView.DisplayView(UploadPresenter.UploadView);
            }

            //开始上传
            UploadPresenter.Start(null, CommonData.Task.Id);
        }

        public IList<Sp_item> GetItemUpload()
        {
            //准备需要上传的商品
            _listItem = _uploadService.GetSpItemListByTaskId(CommonData.Task.Id);    

            return _listItem;
        }

        public void GoHomePage()
        {
            FirstStepSelectShopPresenter.ShowView();
        }
    }
}
