/*
 * Runs video creation for a list of items. Start opens a progress view, sets the bar to 0 of the
 * item count, subscribes to the details service's progress and completion events, and then hands
 * the list to the service. Progress events update the bar, and the completion event passes its
 * result entity to the video details presenter. Collaborators are resolved through ObjectGetter on
 * first property access and cached in the backing fields. Before each call into the service, its
 * ToolCode is set from the shared common data.
 */
#region   使用命名空间

using Renrafen.ToolBox.Common;
using jalrero.CreateVideo.IPresenter;
using jalrero.CreateVideo.IService;
using jalrero.CreateVideo.View;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using jalrero.CreateVideo.DbEntity;
using jalrero.CreateVideo.IView;

#endregion

namespace jalrero.CreateVideo.Presenter
{
    public class CreateVideoDetailsPresenter : ICreateVideoDetailsPresenter 
    {
        #region   字段属性

        private IPresenter.IVideoSettingPresenter _videoSettingPresenter;
        private IService.IVideoSettingService _videoSettingService;
        private IView.ICreateVideoProgressView _createVideoProgressView;
        private IService.ICreateVideoDetailsService _createVideoDetailsService;
        private IPresenter.IVideoDetailsPresenter _videoDetailsPresenter;

        #endregion

        #region   构造函数/属性

        /// <summary>
        /// Each property resolves its collaborator once on first read and returns the same instance
        /// after that.
        /// </summary>
        public IPresenter.IVideoSettingPresenter VideoSettingPresenter
        {
            get
            {
                if (_videoSettingPresenter == null)
                {
                    _videoSettingPresenter = ObjectGetter.GetPresenter<IPresenter.IVideoSettingPresenter>();
                }

                return _videoSettingPresenter;
            }
        }

        public IService.IVideoSettingService VideoSettingService
        {
            get
            {
                if (_videoSettingService == null)
                {
                    _videoSettingService = ObjectGetter.GetService<IService.IVideoSettingService>();
                }
                return _videoSettingService;
            }
        }

        public IView.ICreateVideoProgressView CreateVideoProgressView
        {
            get
            {
                if (_createVideoProgressView == null)
                {
                    _createVideoProgressView = ObjectGetter.GetView<IView.ICreateVideoProgressView>();
                }
                return _createVideoProgressView;
            }
        }

        public IService.ICreateVideoDetailsService CreateVideoDetailsService
        {
            get
            {
                if (_createVideoDetailsService == null)
                {
                    _createVideoDetailsService = ObjectGetter.GetService<IService.ICreateVideoDetailsService>();
                }
                return _createVideoDetailsService;
            }
        }

        public IPresenter.IVideoDetailsPresenter VideoDetailsPresenter
        {
            get
            {
                if (_videoDetailsPresenter == null)
                {
                    _videoDetailsPresenter = ObjectGetter.GetPresenter<IPresenter.IVideoDetailsPresenter>();
                }
                return _videoDetailsPresenter;
            }
        }

        #endregion

        #region   接口方法

        /// <summary>
        /// 创建视频
        /// </summary>
        /// <param name="sp_itemList">待创建视频的宝贝</param>
        public void Start(IList<Sp_item> sp_itemList)
        {

            // A null or empty list returns before any view is shown, so the progress view never
            // opens with a maximum of zero.
            if (sp_itemList == null || sp_itemList.Count <= 0)
                return;

            //显示进度条视图
            CreateVideoProgressView.ShowView();

            // The bar starts at 0 of N. For example, three items give TotalCount 3 and
            // SuccessCount 0.
            CreateVideoEndViewEntity progressDataEntity = new CreateVideoEndViewEntity();
            progressDataEntity.TotalCount = sp_itemList.Count;//进度条默认最大值
            progressDataEntity.SuccessCount = 0;//进度条默认值
            CreateVideoProgressView.InitialProgressBar(progressDataEntity);

            // The handler is removed before it is added, so the cached service keeps exactly one
            // subscription even when Start runs several times. Without the removal, each call
            // would add another handler and every event would reach this presenter more than once.
            CreateVideoDetailsService.CreateVideoEnd -= new IService.CreateVideoEndHandler(CreateVideoDetailsService_CreateVideoEnd);
            CreateVideoDetailsService.CreateVideoEnd += new IService.CreateVideoEndHandler(CreateVideoDetailsService_CreateVideoEnd);

            CreateVideoDetailsService.CreateVideoItemInfoProgressChanged -= new IService.CreateProgressChangedHandler(CreateVideoDetailsService_CreateVideoItemInfoProgressChanged);
            CreateVideoDetailsService.CreateVideoItemInfoProgressChanged += new IService.CreateProgressChangedHandler(CreateVideoDetailsService_CreateVideoItemInfoProgressChanged);

            // ToolCode is assigned before Start so the run uses the current common tool code.
            CreateVideoDetailsService.ToolCode = Common.CommonData.ToolCode;
            CreateVideoDetailsService.Start(sp_itemList);

        }

        /// <summary>
        /// Passes each per-item progress entity from the service straight to the progress bar.
        /// </summary>
        private void CreateVideoDetailsService_CreateVideoItemInfoProgressChanged(CreateVideoEndViewEntity viewEntiy)
        {
            CreateVideoProgressView.SetProgressBar(viewEntiy);
        }

        /// <summary>
        /// 视频创建完成
        /// </summary>
        private void CreateVideoDetailsService_CreateVideoEnd(CreateVideoEndViewEntity viewEntiy)
        {
            // The completion entity carries this run's counts to the details presenter.
            VideoDetailsPresenter.Start(viewEntiy);
        }

        /// <summary>
        /// 显示视频详情
        /// </summary>
        public void ShowVideoDetails()
        {
            // Null opens the details presenter without a fresh creation result, unlike the
            // completion path, which passes the service's entity.
            VideoDetailsPresenter.Start(null);
        }

        /// <summary>
        /// 生成主图视频
        /// </summary>
        public void CreateMainIamgeVideo(Sp_item spitem)
        {
            // A null item is ignored. This path calls the service directly, with no progress view
            // or event subscription.
            if (spitem != null)
            {
                CreateVideoDetailsService.ToolCode = Common.CommonData.ToolCode;
                CreateVideoDetailsService.CreateMainIamgeVideo(spitem);
            }
        }

        #endregion
    }
}
