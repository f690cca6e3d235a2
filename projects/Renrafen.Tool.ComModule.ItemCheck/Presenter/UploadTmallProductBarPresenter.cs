/*
 * Connects an IUploadTmallProductBarService to a lazily created UploadTmallProductBarView. The
 * constructor subscribes to the service's progress and finished events and registers the service.
 * TmallProductUpload prepares the view with the item count, then passes the list to the service.
 * Progress updates go to the view. The service's result message is re-raised as
 * UploadTmallProductFinished on the thread that owns ToolServer.InvokeLabel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.ItemCheck.View;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.ItemCheck.Presenter
{
    class UploadTmallProductBarPresenter : CommonBasePresenter, IUploadTmallProductBarPresenter
    {
        /// <summary>
        /// 上传天猫产品服务
        /// </summary>
        IUploadTmallProductBarService _uploadTmallProductBarService;
        /// <summary>
        /// 上传天猫产品视图
        /// </summary>
        UploadTmallProductBarView _uploadTmallProductBarView = null;
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="UploadTmallProductBarService"></param>
        public UploadTmallProductBarPresenter(IUploadTmallProductBarService UploadTmallProductBarService)
            : base()
        {
            // Subscribing before any upload starts ensures the presenter receives every progress
            // and finished event the service raises.
            _uploadTmallProductBarService = UploadTmallProductBarService;
            _uploadTmallProductBarService.UploadTmallProductProgressChanged += new UploadTmallProductProgressChanged(_itemUpload_ProgressChanged);
            _uploadTmallProductBarService.UploadTmallProductFinished += new UploadTmallProductFinished(_itemUpload_CheckFinished);
            RegisterService(_uploadTmallProductBarService);
        }
        /// <summary>
        /// 上传天猫产品视图
        /// </summary>
        public UploadTmallProductBarView View
        {
            get
            {
                // The view is built on first read and linked back to this presenter.
                if (_uploadTmallProductBarView == null)
                {
                    _uploadTmallProductBarView = new UploadTmallProductBarView();
                    _uploadTmallProductBarView.UploadTmallProductBarPresenter = this;
                }
                return _uploadTmallProductBarView;
            }
            set
            {
                _uploadTmallProductBarView = value;
            }
        }
        /// <summary>
        /// 显示视图
        /// </summary>
        public UserControl DisplayView
        {
            get { return this.View; }
        }

        /// <summary>
        /// 上传天猫产品
        /// </summary>
        /// <param name="cpItemList"></param>
        public void TmallProductUpload(IList<Cp_item> cpItemList)
        {
            // A null or empty list returns without preparing the view or calling the service.
            if (cpItemList == null || cpItemList.Count == 0)
            {
                return;
            }
            if (View == null)
            {
                View = new UploadTmallProductBarView();
                View.UploadTmallProductBarPresenter = this;
            }
            // The view gets a wait message, the item count and 0 before the service starts
            // uploading.
            View.InitialView("正在上传天猫产品,请稍候...", cpItemList.Count, 0);
            _uploadTmallProductBarService.UploadTmallProduct(cpItemList);
        }
        /// <summary>
        /// 停止操作
        /// </summary>
        public void Stop()
        {
            // Stopping is delegated to the service.
            _uploadTmallProductBarService.StopUpload();
        }
        /// <summary>
        /// 资源对象的释放
        /// </summary>
        public void Dispose()
        {
            // Reading View creates a view if none exists, so this always disposes some view before
            // clearing the field.
            View.Dispose();
            View = null;
        }
        /// <summary>
        /// 上传进度更改
        /// </summary>
        /// <param name="curValue">当前进度值</param>
        /// <param name="progressInfo">当前进度的文本信息</param>
        private void _itemUpload_ProgressChanged(int curValue, string progressInfo)
        {
            // This goes through the View getter, so a progress report arriving when no view exists
            // creates one and then updates it.
            if (View != null)
            {
                View.SetProgress(curValue, progressInfo);
            }
        }
        /// <summary>
        /// 上传完成
        /// </summary>
        private event UploadTmallProductFinished _UploadTmallProductFinished;

        /// <summary>
        /// The explicit accessors wrap the private event, so only this class can raise it.
        /// </summary>
        public event UploadTmallProductFinished UploadTmallProductFinished
        {
            add
            {
                _UploadTmallProductFinished += value;
            }
            remove
            {
                _UploadTmallProductFinished -= value;
            }
        }

        /// <summary>
        /// Subscribers receive the service's result message unchanged. Nothing happens if there are
        /// none.
        /// </summary>
        private void FireConvertFinished(string resultMsg)
        {
            if (_UploadTmallProductFinished != null)
            {
                _UploadTmallProductFinished(resultMsg);
            }
        }

        private delegate void FireUploadFinishedDel(string resultMsg);

        private void FireCheckFinishedSafe(string resultMsg)
        {
            // When called off the UI thread, Invoke marshals the raise onto the thread that
            // created InvokeLabel and waits for the handlers to finish.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireUploadFinishedDel del = new FireUploadFinishedDel(FireConvertFinished);
                ToolServer.InvokeLabel.Invoke(del, resultMsg);
            }
            else
            {
                FireConvertFinished(resultMsg);
            }
        }
        /// <summary>
        /// 上传完成
        /// </summary>
        /// <param name="resultMsg">上传后返回的信息</param>
        private void _itemUpload_CheckFinished(string resultMsg)
        {
            // The service's finished handler always raises through the thread-switching path.
            FireCheckFinishedSafe(resultMsg);
        }
    }
}
