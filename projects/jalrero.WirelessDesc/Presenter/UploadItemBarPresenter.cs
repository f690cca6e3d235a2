/*
 * Shows progress while the upload service sends mobile descriptions for a list of online keys.
 * IncrementUpdate opens the view with the key count as maximum and starts the upload. Service
 * progress events update the view, and the service's finished event is raised again as this
 * presenter's own UploadItemFinished on the UI thread.
 */
using System.Collections.Generic;
using jalrero.WirelessDesc.IPresenter;
using jalrero.WirelessDesc.IService;
using jalrero.WirelessDesc.View;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace jalrero.WirelessDesc.Presenter
{
    public class UploadItemBarPresenter : IUploadItemBarPresenter
    {
        #region private
        private IUploadItemBarService _uploadItemBarService;
        private UploadItemBarView _uploadItemBarView;
        private delegate void FireUploadFinishedDel();
        #endregion

        public UploadItemBarPresenter(IUploadItemBarService uploadItemBarService)
        {
            _uploadItemBarService = uploadItemBarService;
            _uploadItemBarService.UploadItemProgressChanged += new UploadItemProgressChanged(_itemUpload_ProgressChanged);
            _uploadItemBarService.UploadItemFinished += new UploadItemFinished(_itemUpload_Finished);
        }

        public UploadItemBarView View
        {
            get
            {
                if (_uploadItemBarView == null)
                {
                    _uploadItemBarView = new UploadItemBarView();
                    _uploadItemBarView.UploadItemBarPresenter = this;
                }
                return _uploadItemBarView;
            }
            set
            {
                _uploadItemBarView = value;
            }
        }

        public void IncrementUpdate(List<string> onlinekeyList)
        {
            // A null or empty list returns before any view is shown or upload is started.
            if (onlinekeyList == null || onlinekeyList.Count == 0)
            {
                return;
            }
            if (this.View == null)
            {
                this.View = new UploadItemBarView();
                this.View.UploadItemBarPresenter = this;
            }
            this.View.ShowView();
            // The bar range is the key count, for example 12 keys give 0 to 12.
            this.View.InitialView("正在上传手机详情,请稍候...", onlinekeyList.Count, 0); 
            _uploadItemBarService.IncrementUpdate(onlinekeyList);
        }

        /// <summary>
        /// 处理手机详情上传进度
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="progressInfo"></param>
        private void _itemUpload_ProgressChanged(int curValue, string progressInfo)
        {
            // The View getter creates a view when none exists, so this check always passes.
            if (this.View != null)
            {
                this.View.SetProgress(curValue,progressInfo);
            }
        }

        /// <summary>
        /// 处理手机详情上传完成
        /// </summary>
        private void _itemUpload_Finished()
        {
            // The finished event may come from a worker thread, so it is passed on through the
            // thread-safe path.
            FireCheckFinishedSafe();
        }

        public event UploadItemFinished UploadItemFinished;

        private void FireConvertFinished()
        {
            if (UploadItemFinished != null)
            {
                UploadItemFinished();
            }
        }

        private void FireCheckFinishedSafe()
        {
            // ToolServer.InvokeLabel is a UI control used for marshalling: if the call is on
            // another thread, the event is raised through Invoke on that control's thread.
            // Otherwise it is raised directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireUploadFinishedDel del = FireConvertFinished;
                ToolServer.InvokeLabel.Invoke(del);
            }
            else
            {
                FireConvertFinished();
            }
        }

        public void Stop()
        {
            // Only asks the service to stop; the view is not closed here.
            _uploadItemBarService.StopUpload();
        }
    }
}
