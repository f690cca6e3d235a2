/*
 * Runs the upload-result screen. It loads upload task details from the create-result service,
 * fills and shows the view, and handles queries, deletion, export, picture moves, opening an
 * item's page and returning home. ShowView is the shared display path. Start feeds it details for
 * the CommonData.Task id, and the upload-finished handler feeds it details for the task id
 * remembered by IncrementUpdate. Some collaborating presenters are fetched from ObjectGetter on
 * every read. The upload bar presenter is cached and subscribed to when first fetched. CSV export
 * is handed to the create-result presenter rather than done here.
 */
using System.Collections.Generic;

using jalrero.ComModule.Export.View;
using jalrero.Tool.Common;
using jalrero.WirelessDesc.Common;
using jalrero.WirelessDesc.DbEntity;
using jalrero.WirelessDesc.IPresenter;
using jalrero.WirelessDesc.IService;
using jalrero.WirelessDesc.View;
using Renrafen.CommonUtil;
using Renrafen.Tool;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.PicMove.IPresenter;
using Renrafen.ToolBox.Common;

namespace jalrero.WirelessDesc.Presenter
{
    /// <summary>
    /// 上传结果视图模块
    /// </summary>
    public class UploadResultPresenter : IUploadResultPresenter
    {
        #region 私有变量

        /// <summary>
        /// 生成结果服务
        /// </summary>
        private ICreateResultService _createResultService;

        /// <summary>
        /// Holds the task id of the first item key passed to IncrementUpdate, and the
        /// upload-finished handler reads it. It stays 0 until IncrementUpdate receives a non-empty
        /// list.
        /// </summary>
        private int _taskId;

        #endregion " 私有变量 "

        #region 构造函数

        /// <summary>
        /// 创建一个新的<see cref="UploadResultPresenter"/>实例
        /// </summary>
        public UploadResultPresenter(ICreateResultService CreateResultService)
        {
            _createResultService = CreateResultService;
        }

        #endregion " 构造函数 "

        #region 视图属性

        private UploadResultView _uploadResultView;

        /// <summary>
        /// 获取上传结果视图
        /// </summary>
        /// <value>The upload result view.</value>
        public UploadResultView UploadResultView
        {
            get
            {
                if (_uploadResultView == null)
                {
                    _uploadResultView = new UploadResultView();
                    // The view is built once with a back-reference, so queries, deletes and moves
                    // from it reach this presenter.
                    _uploadResultView.UploadResultPresenter = this;
                }

                return _uploadResultView;
            }
        }

        #endregion " 视图属性 "

        #region 使用到的主持人

        private IPicMovePresenter _picMovePresenter;

        /// <summary>
        /// 获取图片移动主持人
        /// </summary>
        /// <value>The pic move presenter.</value>
        private IPicMovePresenter PicMovePresenter
        {
            get
            {
                // Each read fetches from ObjectGetter and overwrites the field.
                _picMovePresenter = ObjectGetter.GetPresenter<IPicMovePresenter>();
                return _picMovePresenter;
            }

            set
            {
                _picMovePresenter = value;
            }
        }

        private ICreateResultPresenter _createResultPresenter;

        /// <summary>
        /// 获取生成店铺描述的结果
        /// </summary>
        /// <value>The create result presenter.</value>
        public ICreateResultPresenter CreateResultPresenter
        {
            get
            {
                _createResultPresenter = ObjectGetter.GetPresenter<ICreateResultPresenter>();
                return _createResultPresenter;
            }

            set
            {
                _createResultPresenter = value;
            }
        }

        /// <summary>
        /// 获取选择店铺与宝贝的主持人
        /// </summary>
        /// <value>The select shop and item presenter.</value>
        public ISelectShopAndItemPresenter SelectShopAndItemPresenter
        {
            get
            {
                return ObjectGetter.GetPresenter<ISelectShopAndItemPresenter>();
            }
        }

        private IUploadItemBarPresenter _uploadItemBarPresenter;

        /// <summary>
        /// 获取上货条进度主持人
        /// </summary>
        /// <value>The upload item bar presenter.</value>
        public IUploadItemBarPresenter UploadItemBarPresenter
        {
            get
            {
                if (_uploadItemBarPresenter == null)
                {
                    _uploadItemBarPresenter = ObjectGetter.GetPresenter<IUploadItemBarPresenter>();
                    // UploadItemFinished is attached only when the getter fetches the presenter. A
                    // presenter assigned through the setter is used without the subscription.
                    _uploadItemBarPresenter.UploadItemFinished += new UploadItemFinished(_ItemUploadPresenter_CheckFinished);
                }

                return _uploadItemBarPresenter;
            }
            set { _uploadItemBarPresenter = value; }
        }
        #endregion " 使用到的主持人 "

        #region 实现的接口方法

        /// <summary>
        /// 显示视图
        /// </summary>
        /// <param name="uploadTaskDetails">The upload task details.</param>
        public void ShowView(IList<Sp_uploadTaskDetail> uploadTaskDetails)
        {
            // The rows are handed over before InitialView and ShowView. Start and the finished
            // handler both go through this same order.
            UploadResultView.ShowUploadResult(uploadTaskDetails);
            UploadResultView.InitialView();
            UploadResultView.ShowView();
        }

        /// <summary>
        /// Starts this instance.
        /// </summary>
        public void Start()
        {
            // Start uses the shared CommonData.Task id, unlike the finished handler, which uses
            // _taskId.
            IList<Sp_uploadTaskDetail> uploadTaskDetailsList = _createResultService.GetTaskDetail(CommonData.Task.Id);

            ShowView(uploadTaskDetailsList);
        }

        #region Refresh

        /// <summary>
        /// 查询上传记录
        /// </summary>
        /// <param name="shopId">The shop id.</param>
        /// <param name="uploadState">State of the upload.</param>
        /// <param name="itemName">Name of the item.</param>
        /// <param name="taskId">The task id.</param>
        public void OnQueryUploadResult(int shopId, int uploadState, string itemName, int taskId)
        {
            // A query replaces only the rows in the view. The view is not re-initialised or shown
            // again.
            IList<Sp_uploadTaskDetail> uploadTaskDetailsList = _createResultService.GetTaskDetailByCondition(shopId, uploadState, itemName, taskId);

            UploadResultView.ShowUploadResult(uploadTaskDetailsList);
        }

        #endregion " Refresh "

        #region 删除
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="selectItemIds">The select item ids.</param>
        public void DeleteItem(IList<int> selectItemIds)
        {
            // A null or empty list does nothing. Otherwise each id is deleted by its own service
            // call, and the view is not refreshed here.
            if (selectItemIds != null && selectItemIds.Count > 0)
            {
                foreach (int id in selectItemIds)
                {
                    _createResultService.DeleteTaskDetail(id);
                }
            }
        }
        #endregion " 删除 "

        #region 导出
        /// <summary>
        /// 显示导出CSV界面
        /// </summary>
        public void ShowExportCSV()
        {
            // This delegates to the ICreateResultPresenter fetched from ObjectGetter, so export
            // uses that presenter's path dialog.
            CreateResultPresenter.ShowExportCSV();
        }
        #endregion " 导出 "

        #region 图片移动
        /// <summary>
        /// 多图移动
        /// </summary>
        public void OnPictureMove(IList<int> itemIds)
        {
            PicMovePresenter.MoveItemsPics(itemIds, 0);
        }


        #endregion " 图片移动 "

        #region 返回首页
        /// <summary>
        /// 返回首页
        /// </summary>
        public void GoHomePage()
        {
            SelectShopAndItemPresenter.ShowView();
        }
        #endregion 返回首页

        /// <summary>
        /// 查看宝贝
        /// </summary>
        /// <param name="itemId">The item id.</param>
        public void OnViewItem(int itemId)
        {
            var item = _createResultService.GetSpItemById(itemId);
            // The browser opens only when the item exists and has a non-empty Showurl. Otherwise
            // the call does nothing.
            if ((item != null) && (!string.IsNullOrEmpty(item.Showurl)))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(item.Showurl);
            }
        }

        public Renrafen.Tool.ComModule.DbEntity.Sp_item GetSpItemById(int itemid)
        {
            return _createResultService.GetSpItemById(itemid);
        }
        /// <summary>
        /// 增量更新
        /// </summary>
        /// <param name="onlinekeyList"></param>
        public void IncrementUpdate(List<string> onlinekeyList)
        {
            // The task id comes from the stored item of the first key, and an empty list keeps the
            // previous _taskId. The bar presenter is called in both cases.
            if (onlinekeyList.Count > 0)
            {
                _taskId = _createResultService.GetSpItem(onlinekeyList[0]).Taskid;
            }
            UploadItemBarPresenter.IncrementUpdate(onlinekeyList);
        }

        /// <summary>
        /// 进度更新完毕
        /// </summary>
        private void _ItemUploadPresenter_CheckFinished()
        {
            // This handler leaves the task's Uploadstate unchanged. It reloads details for _taskId
            // and redisplays them through the cached view.
            IList<Sp_uploadTaskDetail> result = _createResultService.GetTaskDetail(_taskId);
            ShowView(result);
        }
        #endregion
    }
}
