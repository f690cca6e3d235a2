/*
 * Runs one task's Tmall product flow of convert, completeness check, upload and hand-off, and
 * writes each stage to the task's Uploadstate through the task service. Start shows the
 * converter's view, rebuilds the task's Tmall products from its Sp_items and converts them. When
 * conversion finishes, the Cp_items are checked. After a plain check the result list is shown.
 * After UploadTmallProduct or UploadFailTmallProduct the check result decides whether to upload.
 * The upload result message then picks the next presenter. Child presenters are created lazily
 * with this ToolCode, and their finished events are wired only at that point, so the callbacks
 * depend on the getters having run.
 */
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.UploadItemStep.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IPresenter;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IPrensenter;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IService;
using Renrafen.Tool.ComModule.UploadTmallItemStep.Prensenter;
using Renrafen.Tool.ComModule.UploadTmallItemStep.View;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Presenter
{
    /// <summary>
    /// 天猫完整性检查
    /// </summary>
    public class TmallProductCompleteCheckPresenter : CommonBasePresenter, ITmallProductCompleteCheckPresenter
    {
        /// <summary>
        /// Keeps the task service for the status writes made at each stage and registers it with
        /// the base presenter.
        /// </summary>
        public TmallProductCompleteCheckPresenter(ITaskService TaskService)
        {
            _taskService = TaskService;
            this.RegisterService(this._taskService);
        }
        ITaskService _taskService = null;

        /// <summary>
        /// The task the finished callbacks act on. Each public entry point overwrites it, so a
        /// callback always uses the task most recently passed in.
        /// </summary>
        private Sp_task _spTask;
        /// <summary>
        /// 下一步
        /// </summary>
        private bool isNext = true;
        /// <summary>
        /// 商品是否正在上传中
        /// </summary>
        private bool isUploadFinish = false;
        /// <summary>
        /// 是否第一次检查
        /// </summary>
        private bool _isFirst = true;

        #region 视图和Presenter

        TmallProductCompleteCheckView _tmallProductCompleteCheckView = null;
        /// <summary>
        /// 视图
        /// </summary>
        public TmallProductCompleteCheckView View
        {
            get
            {
                if (_tmallProductCompleteCheckView == null)
                {
                    _tmallProductCompleteCheckView = new TmallProductCompleteCheckView();
                    // Back-reference so the view can call into this presenter; a view assigned
                    // through the setter does not get it from here.
                    _tmallProductCompleteCheckView.TmallProductCompleteCheckPresenter = this;
                }
                return _tmallProductCompleteCheckView;
            }
            set { _tmallProductCompleteCheckView = value; }
        }

        IItemCheckPresenter _checkBarPresenter = null;
        /// <summary>
        /// 产品检查状态栏Presenter
        /// </summary>
        public IItemCheckPresenter ItemCheckPresenter
        {
            get
            {
                if (this._checkBarPresenter == null)
                {
                    //注意：这个不要用依赖注入方式
                    this._checkBarPresenter = ObjectGetter.GetPresenter<IItemCheckPresenter>();
                    // ToolCode is copied once, at creation; a later change to this presenter's
                    // ToolCode does not reach an existing child.
                    this._checkBarPresenter.ToolCode = ToolCode;
                }
                return _checkBarPresenter;
            }
            set { _checkBarPresenter = value; }
        }


        IFirstSetDefaultValuePrensenter _firstSetDefaultValuePrensenter = null;
        /// <summary>
        /// 默认值设置Presenter
        /// </summary>
        public IFirstSetDefaultValuePrensenter FirstSetDefaultValuePrensenter
        {
            get
            {
                if (this._firstSetDefaultValuePrensenter == null)
                {
                    //注意：这个不要用依赖注入方式
                    this._firstSetDefaultValuePrensenter = ObjectGetter.GetPresenter<IFirstSetDefaultValuePrensenter>();
                    this._firstSetDefaultValuePrensenter.ToolCode = ToolCode;
                }
                return _firstSetDefaultValuePrensenter;
            }
            set { _firstSetDefaultValuePrensenter = value; }
        }
        
        IShowTmallProductListPresenter _showTmallProductListPresenter = null;
        /// <summary>
        /// 产品列表视图展示器
        /// </summary>
        public IShowTmallProductListPresenter ShowTmallProductListPresenter
        {
            get
            {
                if (_showTmallProductListPresenter == null)
                {
                    //注意：这个不要用依赖注入方式
                    this._showTmallProductListPresenter = ObjectGetter.GetPresenter<IShowTmallProductListPresenter>();
                    this._showTmallProductListPresenter.ToolCode = ToolCode;
                }
                return _showTmallProductListPresenter;
            }
            set { _showTmallProductListPresenter = value; }
        }
        ITmallProductCheckPresenter _tmallProductCheckPresenter = null;
        /// <summary>
        /// 天猫产品检查Presenter
        /// </summary>
        public ITmallProductCheckPresenter TmallProductCheckPresenter
        {
            get
            {
                if (_tmallProductCheckPresenter == null)
                {
                    //注意：这个不要用依赖注入方式
                    this._tmallProductCheckPresenter = ObjectGetter.GetPresenter<ITmallProductCheckPresenter>();
                    this._tmallProductCheckPresenter.ToolCode = ToolCode;
                    // The check-finished handler is subscribed only when the getter creates the
                    // presenter. One assigned through the setter receives no subscription here, so
                    // the upload decision in _checkTmallProductPresenter_CheckFinished would not
                    // run for it.
                    this._tmallProductCheckPresenter.CheckTmallFinished += new CheckTmallProductFinished(_checkTmallProductPresenter_CheckFinished);
                }
                return _tmallProductCheckPresenter;
            }
            set { _tmallProductCheckPresenter = value; }
        }

        ITmallProductConvertPresenter _tmallProductConvertPresenter = null;
        /// <summary>
        /// 天猫产品转换Presenter
        /// </summary>
        public ITmallProductConvertPresenter TmallProductConvertPresenter
        {
            get
            {
                if (_tmallProductConvertPresenter == null)
                {
                    //注意：这个不要用依赖注入方式
                    this._tmallProductConvertPresenter = ObjectGetter.GetPresenter<ITmallProductConvertPresenter>();
                    this._tmallProductConvertPresenter.ToolCode = ToolCode;
                    // Same rule: only a getter-created converter reports back to
                    // _TmallProductConvertPresenter_CheckFinished.
                    this._tmallProductConvertPresenter.TmallConvertFinished += new TmallProductConvertFinished(_TmallProductConvertPresenter_CheckFinished);
                }
                return _tmallProductConvertPresenter;
            }
            set { _tmallProductConvertPresenter = value; }
        }

        IUploadTmallProductBarPresenter _uploadTmallProductBarPresenter = null;
        /// <summary>
        /// 天猫产品上传Presenter
        /// </summary>
        public IUploadTmallProductBarPresenter UploadTmallProductBarPresenter
        {
            get
            {
                if (_uploadTmallProductBarPresenter == null)
                {
                    //注意：这个不要用依赖注入方式
                    this._uploadTmallProductBarPresenter = ObjectGetter.GetPresenter<IUploadTmallProductBarPresenter>();
                    this._uploadTmallProductBarPresenter.ToolCode = ToolCode;
                    // Only a getter-created upload bar reports its result message to
                    // _TmallProductUploadPresenter_CheckFinished.
                    this._uploadTmallProductBarPresenter.UploadTmallProductFinished += new UploadTmallProductFinished(_TmallProductUploadPresenter_CheckFinished);
                }
                return _uploadTmallProductBarPresenter;
            }
            set { _uploadTmallProductBarPresenter = value; }
        }

        IUploadTmallProductResultPresenter _uploadTmallProductResultPresenter = null;
        /// <summary>
        /// 上传结果
        /// </summary>
        public IUploadTmallProductResultPresenter UploadTmallProductResultPresenter
        {
            get
            {
                if (_uploadTmallProductResultPresenter == null)
                {
                    //注意：这个不要用依赖注入方式
                    this._uploadTmallProductResultPresenter = ObjectGetter.GetPresenter<IUploadTmallProductResultPresenter>();
                    this._uploadTmallProductResultPresenter.ToolCode = ToolCode;
                }
                return _uploadTmallProductResultPresenter;
            }
            set { _uploadTmallProductResultPresenter = value; }
        }

        #endregion
        /// <summary>
        /// 开始执行
        /// </summary>
        public void Start(Sp_task spTask)
        {
            _spTask = spTask;
            if (spTask != null)
            {
                // Marks the task as Init before any view is shown or products are rebuilt.
                spTask.Uploadstate = (int)TaskStatus.TaskUploadState.Init;//上传状态    
                spTask.Modifytime = DateTime.Now;
                this._taskService.UpdateSpTask(spTask);
            }
            // False means the check that follows conversion only shows results; it does not lead
            // to an upload.
            this.isUploadFinish = false;
            this.ShowTmallProductListPresenter.Start(spTask);
            // The converter's view is put on screen before conversion starts, so its progress is
            // visible.
            this.View.ShowTmallProductList(this.TmallProductConvertPresenter.DisplayView, spTask);

            // Deletes the task's previously generated Tmall products, so each run rebuilds them
            // from the current Sp_items instead of adding to old ones.
            this.ShowTmallProductListPresenter.DeleteTmallProduct(spTask.Id);
            this._spTask = spTask;
            IList<Sp_item> spItemList = this.ShowTmallProductListPresenter.GetItemList(spTask.Id);
            //开始解析
            this.TmallProductConvertPresenter.TmallProductConvert(spItemList);
            // Converting is written only after TmallProductConvert has been called.
            if (spTask != null)
            {
                spTask.Uploadstate = (int)TaskStatus.TaskUploadState.Converting;//上传状态    
                spTask.Modifytime = DateTime.Now;
                this._taskService.UpdateSpTask(spTask);
            }
        }

        /// <summary>
        /// 天猫产品转换完成
        /// </summary>
        /// <param name="spItemList"></param>
        void _TmallProductConvertPresenter_CheckFinished(IList<Sp_item> spItemList)
        {
            // The converter is disposed once it reports completion. Its property field is not
            // cleared, so later accesses return the same instance.
            this.TmallProductConvertPresenter.Dispose();
            this.View.ShowTmallProductList(this.TmallProductCheckPresenter.DisplayView, _spTask);
            // Reads the converted Cp_items by _spTask.Id, which relies on Start having set
            // _spTask.
            IList<Cp_item> cpItemList = this.ShowTmallProductListPresenter.GetCpItemList(this._spTask.Id);
            this.TmallProductCheckPresenter.CheckTmallProduct(cpItemList);
        }

        /// <summary>
        /// 显示结果
        /// </summary>
        public void ShowTmallProductResult(Sp_task spTask)
        {
            if (spTask != null)
            {
                // Showing the result list is treated as reaching the Converted state, including
                // when it is reached after a failed completeness check during upload.
                spTask.Uploadstate = (int)TaskStatus.TaskUploadState.Converted;
                spTask.Modifytime = DateTime.Now;
                this._taskService.UpdateSpTask(spTask);
            }
            this._spTask = spTask;
            this.ShowTmallProductListPresenter.ShowTmallProductResult(spTask);
            // Uses the field rather than the property; the field is non-null because the property
            // access on the previous line creates it.
            this.View.ShowTmallProductList(this._showTmallProductListPresenter.DisplayView, spTask);
        }

        /// <summary>
        /// 天猫产品上传
        /// </summary>
        public void UploadTmallProduct(Sp_task spTask, bool isFirst)
        {
            this._spTask = spTask;
            if (spTask != null)
            {
                spTask.Uploadstate = (int)TaskStatus.TaskUploadState.Uploading;
                spTask.Modifytime = DateTime.Now;
                this._taskService.UpdateSpTask(spTask);
            }
            // True marks the coming check as part of an upload, so the check-finished handler may
            // go on to upload instead of only showing results.
            this.isUploadFinish = true;
            this.View.ShowTmallProductList(this.TmallProductCheckPresenter.DisplayView, spTask);
            // Every Cp_item of the task is re-checked before upload; the check result is what
            // gates the upload.
            IList<Cp_item> cpItemList = this.ShowTmallProductListPresenter.GetCpItemList(spTask.Id);
            this.TmallProductCheckPresenter.CheckTmallProduct(cpItemList);
            // isFirst decides what happens when items are incomplete. On a first upload the list
            // reappears with an error message; otherwise the upload result page opens.
            _isFirst = isFirst;
        }
        /// <summary>
        /// 天猫产品上传失败的
        /// </summary>
        public void UploadFailTmallProduct(Sp_task spTask, bool isFirst)
        {
            this._spTask = spTask;
            if (spTask != null)
            {
                spTask.Uploadstate = (int)TaskStatus.TaskUploadState.Uploading;
                spTask.Modifytime = DateTime.Now;
                this._taskService.UpdateSpTask(spTask);
            }
            this.isUploadFinish = true;
            this.View.ShowTmallProductList(this.TmallProductCheckPresenter.DisplayView, spTask);
            // Unlike UploadTmallProduct, only the task's failed Cp_items are fetched, checked and
            // uploaded again.
            IList<Cp_item> cpItemList = this.ShowTmallProductListPresenter.GetFailCpItemList(spTask.Id);
            this.TmallProductCheckPresenter.CheckTmallProduct(cpItemList);
            _isFirst = isFirst;
        }

        /// <summary>
        /// 完成
        /// </summary>
        /// <param name="cpItemList"></param>
        void _checkTmallProductPresenter_CheckFinished(IList<Cp_item> cpItemList)
        {
            // Reset on each callback. Any single item with non-empty EditInfo blocks the upload.
            // Example: with three items where the second has EditInfo set, the loop stops at the
            // second and isNext becomes false.
            this.isNext = true;
            if (this.isUploadFinish)
            {
                foreach (Cp_item item in cpItemList)
                {
                    if(!string.IsNullOrEmpty(item.EditInfo))
                    {
                        this.isNext = false;
                        break;
                    }
                }
                if (this.isNext)
                {
                    // Switches to the upload bar's view before uploading the same checked list.
                    this.View.ShowTmallProductList(this.UploadTmallProductBarPresenter.DisplayView, this._spTask);
                    this.UploadTmallProductBarPresenter.TmallProductUpload(cpItemList);
                }
                else
                {
                    if (this._isFirst)
                    {
                        // Goes back to the result list (state Converted) and asks the user to
                        // complete the items before uploading again.
                        this.ShowTmallProductResult(this._spTask);
                        this.ShowTmallProductListPresenter.ShowMsg("产品信息不完整，请修改完整后再下一步上传", "错误提示");
                    }
                    else
                    {
                        // On a later attempt, incomplete items send the user to the upload result
                        // page instead of back to the list.
                        this.UploadTmallProductResultPresenter.Start(_spTask);
                    }
                }
            }
            else
            {
                // Plain check path: the checker is disposed and the results are shown, which
                // writes the Converted state.
                this.TmallProductCheckPresenter.Dispose();
                this.ShowTmallProductResult(this._spTask);
            }
        }

        void _TmallProductUploadPresenter_CheckFinished(string resultMsg)
        {
            // The outcome is chosen by exact message text. "全部匹配成功" records Uploaded and moves on
            // to default values. "上传失败" records UploadFail and opens the result page. Any other
            // text is treated as partial success and also moves on to default values.
            if (resultMsg == "全部匹配成功")
            {
                if (this._spTask != null)
                {
                    _spTask.Uploadstate = (int)TaskStatus.TaskUploadState.Uploaded;
                    _spTask.Modifytime = DateTime.Now;
                    this._taskService.UpdateSpTask(this._spTask);
                }
                this.FirstSetDefaultValuePrensenter.Start(_spTask.Id);
            }
            else if (resultMsg == "上传失败")
            {
                if (this._spTask != null)
                {
                    _spTask.Uploadstate = (int)TaskStatus.TaskUploadState.UploadFail;
                    _spTask.Modifytime = DateTime.Now;
                    this._taskService.UpdateSpTask(this._spTask);
                }
                UploadTmallProductResultPresenter.Start(_spTask);
            }
            else
            {
                if (this._spTask != null)
                {
                    _spTask.Uploadstate = (int)TaskStatus.TaskUploadState.UploadPartialSuccess;
                    _spTask.Modifytime = DateTime.Now;
                    this._taskService.UpdateSpTask(this._spTask);
                }

                this.FirstSetDefaultValuePrensenter.Start(_spTask.Id);
            }
        }
        public void GoHomePage()
        {
            // Does nothing unless a ToolOperate is registered for this ToolCode. Otherwise it
            // stops the check bar before navigating home.
            ToolOperate down = ToolInfo.GetToolOperate(ToolCode);
            if (down != null)
            {
                this.Stop();
                down.GoHomePage();
            }
        }
        public void Stop()
        {
            // Stop only stops the item-check bar presenter. The property getter creates that
            // presenter if it does not yet exist.
            this.ItemCheckPresenter.Stop();
        }
    }
}
