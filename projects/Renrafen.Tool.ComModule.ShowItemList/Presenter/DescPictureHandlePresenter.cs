/*
 * Drives batch processing of item description pictures. A caller first invokes a Start overload to
 * record the item ids, target view and operation, which shows either the watermark options panel
 * or an operation description panel. A Show…ProgressBar method or a watermark method then puts a
 * progress bar into that view and loads it into the DescPictureHandleView singleton form, and a
 * Start… method hands the id list to IHandlePictureService. The service reports back through two
 * events subscribed in the constructor: progress goes to the bar, and each finish event advances
 * _finishedStep until the current operation's threshold closes the form, unless Stop(false) has
 * cleared _shouldCloseForm.
 */
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.ShowItemList.IService;
using Renrafen.Tool.ComModule.ShowItemList.View;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;
using Renrafen.ToolBox.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using Renrafen.Tool.ComModule.Commom;
using System.IO;
using System.Windows.Forms;

namespace Renrafen.Tool.ComModule.ShowItemList.Presenter
{
    /// <summary>
    /// 商品描述图片处理Presenter
    /// </summary>
    class DescPictureHandlePresenter : CommonBasePresenter, IDescPictureHandlePresenter
    {
        #region 变量声明
        /// <summary>
        /// Resolved through ObjectGetter on first access of NameRestorePresent and cached; only
        /// StopReName uses it.
        /// </summary>
        private INameRestorePresent _nameRestorePresent = null;
        /// <summary>
        /// The view fields are created on first access of their properties and set back to null by
        /// DisposeAllViewControl, so the next access builds a fresh control.
        /// </summary>
        private AddPictureWaterMarkView _addPictureWaterMarkView = null;
        private DescPictureHandleProgressBarView _descPictureHandleProgressBarView = null;
        private OperationDescptionView _operationDescptionView = null;
        /// <summary>
        /// Item ids of the current batch; every progress bar takes its Count and every service call
        /// receives it, so a Start overload must have set it before any Show or Start method runs.
        /// </summary>
        private List<int> _itemIdList = null;
        private List<int> _rowIndexList = null;
        private IList<int> _batchEditTypeList = null;
        /// <summary>
        /// Replaced by whatever view the Start overloads pass in; the HandlePictureView property
        /// only builds one when none was supplied or after disposal.
        /// </summary>
        private HandlePictureView _handlePictureView = null;
        /// <summary>
        /// Set by the Start overloads; the finish handler pairs it with _finishedStep to decide
        /// when the batch is complete.
        /// </summary>
        private OpreationEnum _opreationEnum;
        private IHandlePictureService _handlePictureService = null;
        /// <summary>
        /// Counts finish events from the service since the last reset to 0 by a method that begins
        /// a batch.
        /// </summary>
        private int _finishedStep = 0;
        /// <summary>
        /// While false, finish events no longer close the form; Stop sets it from its argument and
        /// StartNew sets it back to true before a watermark run.
        /// </summary>
        private bool _shouldCloseForm = true;
        #endregion
        #region 构造方法
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="handlePictureService"></param>
        public DescPictureHandlePresenter(IHandlePictureService handlePictureService)
        {
            // Both service events stay subscribed for the lifetime of this presenter, so progress
            // and completion reach it whichever operation is running; RegisterService then hands
            // the service to the base presenter.
            this._handlePictureService = handlePictureService;
            _handlePictureService.DownloadProgressChanged += new HandleProgressChanged(_handlePictureService_ProgressBarChanged);
            this._handlePictureService.DownloadFinished += new DownloadFinished(_handlePictureService_DownloadFinish);
            this.RegisterService(_handlePictureService);
        }
        #endregion


        #region IDescPictureHandlePresenter 成员
        /// <summary>
        /// 名称锁定控制器
        /// </summary>
        public INameRestorePresent NameRestorePresent
        {
            get
            {
                // Built once and cached; later reads return the same instance.
                if (_nameRestorePresent == null)
                {
                    _nameRestorePresent = ObjectGetter.GetPresenter<INameRestorePresent>();
                }
                return _nameRestorePresent;
            }
        }
        /// <summary>
        /// 添加水印控件
        /// </summary>
        public AddPictureWaterMarkView WaterMarkView
        {
            get
            {
                if (_addPictureWaterMarkView == null)
                { 
                    // Initialised with InitControl and given this presenter once, so settings made
                    // on it survive until DisposeAllViewControl.
                    _addPictureWaterMarkView = new AddPictureWaterMarkView();
                    _addPictureWaterMarkView.InitControl();
                    _addPictureWaterMarkView.Presenter = this;
                }
                return _addPictureWaterMarkView;
            }
        }
        /// <summary>
        /// 进度条控件
        /// </summary>
        public DescPictureHandleProgressBarView ProgressBarView
        {
            get
            {
                if (_descPictureHandleProgressBarView == null)
                {
                    _descPictureHandleProgressBarView = new DescPictureHandleProgressBarView();
                    _descPictureHandleProgressBarView.DescPictureHandlePresenter = this;
                }
                return _descPictureHandleProgressBarView;
            }
        }
        /// <summary>
        /// 图片处理控件
        /// </summary>
        public HandlePictureView HandlePictureView
        {
            get
            {
                if (_handlePictureView == null)
                {
                    _handlePictureView = new HandlePictureView();
                }
                return _handlePictureView;
            }
        }
        /// <summary>
        /// 操作描述控件
        /// </summary>
        public OperationDescptionView OperationDescptionView
        {
            get
            {
                if(_operationDescptionView==null)
                {
                    _operationDescptionView = new OperationDescptionView();
                    _operationDescptionView.Presenter = this;
                }
                return _operationDescptionView;
            }
        }
        /// <summary>
        /// 文件下载完成事件
        /// </summary>
        public event DownloadFinished HandleFinished;

        /// <summary>
        /// 商品描述图片启动操作
        /// </summary>
        /// <param name="itemIdList">商品 id</param>
        /// <param name="rowIndexList">商品行索引集合</param>
        /// <param name="batchEditTypeList">商品编辑类型</param>
        /// <param name="handlePictureView">商品描述图片处理View</param>
        /// <param name="opreationEnum">操作类型</param>
        public void Start(List<int> itemIdList, List<int> rowIndexList,IList<int> batchEditTypeList, HandlePictureView handlePictureView, OpreationEnum opreationEnum)
        {
            this._itemIdList = itemIdList;
            this._rowIndexList = rowIndexList;
            this._batchEditTypeList = batchEditTypeList;
            this._handlePictureView = handlePictureView;
            this._opreationEnum = opreationEnum;
            // The watermark operation first shows the options panel where its settings are chosen;
            // every other operation shows a panel whose message is chosen from the operation
            // value.
            if (this._opreationEnum == OpreationEnum.AddWaterMark)
            {
                this.HandlePictureView.ShowAddWaterPicture(WaterMarkView);
            }
            else
            {
                this.OperationDescptionView.SetMsgText(opreationEnum);
                // Passes the field, which the OperationDescptionView property on the line above
                // has just created if it was null.
                HandlePictureView.ShowOperationDescptionView(_operationDescptionView);
            }
        }
        /// <summary>
        /// 开启线程
        /// </summary>
        /// <param name="opreationEnum">线程内容</param>
        /// <param name="itemIdList">商品ids</param>
        /// <param name="handlePictureView">显示实体类</param>
        public void Start(OpreationEnum opreationEnum, List<int> itemIdList, HandlePictureView handlePictureView)
        {
            // This overload also records the operation, so the completion handler matches the
            // operation started here.
            this._itemIdList = itemIdList;
            // Unlike the other overload, rowIndexList and batchEditTypeList keep whatever values
            // they held before.
            this._handlePictureView = handlePictureView;
            this._opreationEnum = opreationEnum;
            this.OperationDescptionView.SetMsgText(opreationEnum);
            HandlePictureView.ShowOperationDescptionView(_operationDescptionView);
        }

        /// <summary>
        /// 显示下载描述里面图片的界面
        /// </summary>
        public void ShowDownloadDescPicProgressBar()
        {
            this._finishedStep = 0;    // 开始步骤复位
            // The current panel is removed before the progress bar is placed in the view, and only
            // then is the view loaded into the singleton form.
            this.HandlePictureView.ClearControls();
            this.ProgressBarView.SetButtonText(OpreationEnum.DownloadDescPic);
            this.ProgressBarView.InitialView("正在下载商品描述图片,请稍候...", this._itemIdList.Count, 0);
            this.HandlePictureView.ShowProcessBar(ProgressBarView);
            DescPictureHandleView.GetInstance().LoadView(HandlePictureView);
        }
        /// <summary>
        /// 启动下载描述图片
        /// </summary>
        public void StartDownloadDescPic()
        {
            // Only starts the service; for DownloadDescPic the first finish event afterwards
            // closes the form.
            this._handlePictureService.StartDownloadContentPic(this._itemIdList);
        }

        /// <summary>
        /// 显示给描述图片添加水印进度条
        /// </summary>
        /// <param name="waterText">水印</param>
        public void StartAddTextWaterMark(String waterText, Font textFont, Color textColor, float transparence, MarkLocation markLocation, bool isAddWaterToo, CompressSize compressSize)
        {
            this._finishedStep = 0;    // 开始步骤复位
            // Re-enables form closing in case an earlier Stop(false) cleared it.
            this.StartNew();
            this.ProgressBarView.SetButtonText(OpreationEnum.AddWaterMark);
            this.ProgressBarView.InitialView("正在给图片添加水印,请稍后...", this._itemIdList.Count, 0);
            this.HandlePictureView.ShowProcessBar(ProgressBarView);
            DescPictureHandleView.GetInstance().LoadView(HandlePictureView);
            // The bar already exists through the property accesses above, so the progress handler,
            // which ignores events while the bar field is null, can show the service's first
            // updates.
            this._handlePictureService.StartAddTextWaterMark(this._itemIdList, waterText, textFont, textColor, transparence, markLocation, isAddWaterToo, compressSize);
        }

        /// <summary>
        /// 开始给描述图片添加水印
        /// </summary>
        /// <param name="waterImg">导入的水印图片</param>
        /// <param name="transparence">图片透明度</param>
        public void StartAddPicWaterMark(Image waterImg, float transparence, MarkLocation markLocation, bool isAddWaterToo, CompressSize compressSize)
        {
            int itemCount = _itemIdList.Count;
            this._finishedStep = 0;    // 开始步骤复位
            this.StartNew();
            this.HandlePictureView.ClearControls();
            this.ProgressBarView.SetButtonText(OpreationEnum.AddWaterMark);
            this.ProgressBarView.InitialView("正在给图片添加水印,请稍后...", this._itemIdList.Count, 0);
            this.HandlePictureView.ShowProcessBar(ProgressBarView);
            DescPictureHandleView.GetInstance().LoadView(HandlePictureView);
            // For AddWaterMark the form closes on the second finish event from the service, not
            // the first.
            this._handlePictureService.StartAddPicWaterMark(this._itemIdList, waterImg, transparence, markLocation, isAddWaterToo, compressSize);
        }

        /// <summary>
        /// 显示移除商品描述图片水印的处理界面
        /// </summary>
        public void ShowRevertPicProgressBar()
        {
            // This method leaves _finishedStep alone; StartRevertPic resets it before the service
            // is started.
            this.HandlePictureView.ClearControls();
            this.ProgressBarView.SetButtonText(OpreationEnum.RemoveWaterMark);
            this.ProgressBarView.InitialView("正在移除商品描述图片,请稍候...", this._itemIdList.Count, 0);
            this.HandlePictureView.ShowProcessBar(ProgressBarView);
            DescPictureHandleView.GetInstance().LoadView(HandlePictureView);
        }
        /// <summary>
        /// 启动移除商品描述图片水印
        /// </summary>
        public void StartRevertPic()
        {
            _finishedStep = 0;  // 开始步骤复位
            // 判断是否有存在添加水印文件，根据各种条件判断是否添加水印图片
            bool isExisted = false;
            // Folder holding one subfolder per item; it is created when missing so GetDirectories
            // below has a directory to list.
            string contentDir = AppConfig.CurrentDomainDirectory + @"pic\contentPic\";
            if (!Directory.Exists(contentDir))
            {
                Directory.CreateDirectory(contentDir);
            }
            DirectoryInfo contentDirInfo = new DirectoryInfo(contentDir);
            int number = 0;
            foreach (DirectoryInfo dirChild in contentDirInfo.GetDirectories())
            {
                // The subfolder name from its eleventh character onward is converted to an item
                // id; for example, ten leading characters followed by 12345 give 12345.
                number = DataConvert.ToInt(dirChild.Name.Substring(10));
                // One folder belonging to the current batch is enough; the revert is then started
                // for the whole id list.
                if (this._itemIdList.Contains(number))
                {
                    isExisted = true;
                    break;
                }
            }
            if (isExisted)
            {
                this._handlePictureService.StartRevertPic(this._itemIdList);
            }
            else
            {
                OperationDescptionView.ShowErrorMessage("不存在添加水印的描述图片");
                Form frm = DescPictureHandleView.GetInstance();
                frm.Close();
            }
        }
        /// <summary>
        /// 显示给商品描述图片防盗处理界面
        /// </summary>
        public void ShowAntiTheftPictureProgressBar()
        {
            int itemCount = this._itemIdList.Count;
            this.HandlePictureView.ClearControls();
            this.ProgressBarView.SetButtonText(OpreationEnum.PicAntiTheft);
            this.ProgressBarView.InitialView("正在给图片做防盗处理,请稍后...", itemCount, 0);
            this.HandlePictureView.ShowProcessBar(ProgressBarView);
            DescPictureHandleView.GetInstance().LoadView(HandlePictureView);
        }
        /// <summary>
        /// 开始给商品描述图片防盗处理
        /// </summary>
        public void StartAntiTheftPicture()
        {
            // For PicAntiTheft the first finish event after this call closes the form.
            _finishedStep = 0;  // 开始步骤复位
            this._handlePictureService.StartProtectPic(this._itemIdList);
        }
        /// <summary>
        /// 显示商品描述图片转义的进度条界面
        /// </summary>
        public void ShowConvertSinaBlogPictureProgressBae()
        {
            // This batch resets the step count when its progress view is shown, not when
            // StartConvertSinaBlogPicture starts the service.
            _finishedStep = 0;  // 开始步骤复位
            int itemCount = this._itemIdList.Count;
            this.HandlePictureView.ClearControls();
            this.ProgressBarView.SetButtonText(OpreationEnum.PicAntiTheft);
            this.ProgressBarView.InitialView("正在进行新浪微博图片转义处理,请稍后...", itemCount, 0);
            this.HandlePictureView.ShowProcessBar(ProgressBarView);
            DescPictureHandleView.GetInstance().LoadView(HandlePictureView);
        }

        /// <summary>
        /// 云端相册注册
        /// </summary>
        public void RegisterSinaWeibo()
        {
            String url = "http://www.weibo.com/";
            // Opens the registration page in the user's default browser; nothing here waits for
            // the result.
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }

        /// <summary>
        /// 关闭派生线程
        /// </summary>
        public void StopReName()
        {
            // Reading the property creates the name-restore presenter if none exists yet, then
            // stops it.
            this.NameRestorePresent.Stop();
        }
        /// <summary>
        /// 通过新浪的上传服务
        /// </summary>
        /// <param name="weiboUsername">微博用户名</param>
        /// <param name="weiboPassword">微博密码</param>
        public void StartConvertSinaBlogPicture(String weiboUsername, String weiboPassword)
        {
            // The credentials go straight to the service with the batch ids; completion is handled
            // by the SinaBlogEscape branch of the finish handler.
            this._handlePictureService.StartConvertSinaBlogPicture(this._itemIdList, weiboUsername, weiboPassword);
        }
        public bool VerifyUserNameAndPassword(string weiboUsername, string weiboPassword)
        {
            // Returns the service's answer unchanged; no state in this presenter is touched.
            return this._handlePictureService.VerifyUserNameAndPassword(weiboUsername, weiboPassword);
        }
        #endregion
        #region 调用事件并且触发事件
        /// <summary>
        /// 触发需要下载描述文件图片
        /// </summary>
        /// <param name="itemIdList"></param>
        private void FireDownloadFinished(List<int> itemIdList)
        {
            // Raising an event with no subscribers would throw, so the handler list is checked
            // first.
            if (this.HandleFinished != null)
            {
                HandleFinished(itemIdList);
            }
        }
        /// <summary>
        /// 描述图片下载完成事件
        /// </summary>
        public event DownloadFinished DownloadFinished;

        /// <summary>
        /// 修改进度条
        /// </summary>
        /// <param name="curValue"></param>
        /// <param name="progressInfo"></param>
        void _handlePictureService_ProgressBarChanged(int curValue, string progressInfo)
        {
            // Checks the field rather than the property, so a progress event arriving before any
            // bar was shown, or after DisposeAllViewControl, does not create a new control.
            if (this._descPictureHandleProgressBarView != null)
            {
                this.ProgressBarView.SetCurrentProgress(curValue, progressInfo);
            }
        }
        /// <summary>
        /// 描述文件下载完成
        /// </summary>
        /// <param name="itemIdList"></param>
        void _handlePictureService_DownloadFinish(List<int> itemIdList)
        {
            // Every finish event counts. Trace for AddWaterMark: the first event gives step 1 and
            // matches no branch, the second gives 2 and closes the form, and a third gives 3 and
            // is ignored.
            this._finishedStep++;
            if (this._opreationEnum == OpreationEnum.AddWaterMark && this._finishedStep == 2)
            {
                if (_shouldCloseForm)
                {
                    Form frm = DescPictureHandleView.GetInstance();
                    frm.Close();
                }
            }
            else if (this._opreationEnum == OpreationEnum.DownloadDescPic && this._finishedStep == 1)
            {
                // The remaining operations each complete on their first finish event; later events
                // push the count past 1 and match no branch.
                if (this._shouldCloseForm)
                {
                    Form frm = DescPictureHandleView.GetInstance();
                    frm.Close();
                }
            }
            else if (this._opreationEnum == OpreationEnum.PicAntiTheft && this._finishedStep == 1)
            {
                if (this._shouldCloseForm)
                {
                    Form frm = DescPictureHandleView.GetInstance();
                    frm.Close();
                }
            }
            else if (this._opreationEnum == OpreationEnum.RemoveWaterMark && this._finishedStep == 1)
            {
                if (this._shouldCloseForm)
                {
                    Form frm = DescPictureHandleView.GetInstance();
                    frm.Close();
                }
            }
            else if (this._opreationEnum == OpreationEnum.SinaBlogEscape && this._finishedStep == 1)
            {
                if (this._shouldCloseForm)
                {
                    Form frm = DescPictureHandleView.GetInstance();
                    frm.Close();
                }
            }
        }
        #endregion

        #region 改变进度条
        /// <summary>
        /// 更改进度条
        /// </summary>
        public void ChangeProgress(int curValue, string progressInfo)
        {
            // Unlike the service event handler, this goes through the property, so it creates the
            // progress bar if none exists.
            ProgressBarView.SetCurrentProgress(curValue, progressInfo);
        }
        #endregion
        #region 软件关闭，各种退出处理
        /// <summary>
        /// 是否要关闭窗口
        /// </summary>
        public void Stop(bool shouldCloseForm)
        {
            // The flag is recorded before the service is stopped; with false, finish events that
            // still arrive advance the count but leave the form open.
            this._shouldCloseForm = shouldCloseForm;
            if (this._handlePictureService != null)
            {
                this._handlePictureService.Stop();
            }
        }
        /// <summary>
        /// 启动新线程
        /// </summary>
        public void StartNew()
        {
            // Called by both watermark start methods so a run after Stop(false) can close the form
            // again.
            this._shouldCloseForm = true;
        }

        /// <summary>
        /// 释放所有页面控件
        /// </summary>
        public void DisposeAllViewControl()
        {
            // Each control is disposed and its field nulled so the lazy properties build new ones
            // on next access; _nameRestorePresent is not released here.
            if (this._descPictureHandleProgressBarView != null)
            {
                this._descPictureHandleProgressBarView.Dispose();
                this._descPictureHandleProgressBarView = null;
            }
            if (this._operationDescptionView != null)
            {
                this._operationDescptionView.Dispose();
                this._operationDescptionView = null;                
            }
            if (this._addPictureWaterMarkView != null)
            {
                this._addPictureWaterMarkView.Dispose();
                this._addPictureWaterMarkView = null;
            }
            if (this._handlePictureView != null)
            {
                this._handlePictureView.Dispose();
                this._handlePictureView = null;                
            }          
        }
        #endregion

        private delegate void FireDownloadFinishedDel(List<int> itemIdList);
    }
}
