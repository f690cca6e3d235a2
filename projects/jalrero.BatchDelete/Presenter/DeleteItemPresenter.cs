/*
 * Drives one batch deletion and its progress dialog. The constructor subscribes to the delete
 * service's events. Start records the calling list presenter, starts the service and then shows
 * the progress form modally. While the form is open, service events set up and advance the form
 * and remove each finished row from the caller's view, and the end event closes the form. Stop
 * passes cancellation on to the service. The form is created on first access and is given a
 * reference back to this presenter.
 */
using System.Collections.Generic;

using jalrero.BatchDelete.Common.DbEntity;
using jalrero.BatchDelete.IPresenter;
using jalrero.BatchDelete.IService;
using jalrero.BatchDelete.View;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;

namespace jalrero.BatchDelete.Presenter
{
    /// <summary>
    /// 批量删除
    /// </summary>
    public class DeleteItemPresenter : IDeleteItemPresenter, IPresenterBase
    {
        #region Constructor
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="deleteItemService"></param>
        public DeleteItemPresenter(IDeleteItemService deleteItemService)
        {
            _deleteItemService = deleteItemService;

            // Each handler is attached once per presenter instance, so events from every later
            // Start are routed into the same form and the same handlers.
            _deleteItemService.DeleteItemProgressChanged +=
                new ProgressChangedEventHandler(ProgressChangedEvent);
            _deleteItemService.DeleteItemEnd +=
                new DeleteItemEndEventHandler(DeleteItemEndEvent);
            _deleteItemService.InitalDeleteItemEventHanlder +=
                new InitalDeleteItemEventHandler(InitalProgress);

            // Fires once per deleted item with its online key; the handler forwards the key to the
            // presenter saved by Start.
            _deleteItemService.DeleteItemEndSingleEventHandler += 
                new DeleteItemEndSingleEventHandler(DeleteItemEndDelSingle);
        }
        #endregion Constructor

        #region Presenter对应的View
        /// <summary>
        /// 进度框
        /// </summary>
        public ProgressBarForm ProgressBarForm
        {
            get
            {
                if (_progressBarForm == null)
                {
                    _progressBarForm = new ProgressBarForm();
                    // The back-reference is set before the form is returned, so the form can call
                    // into this presenter from its first use.
                    _progressBarForm.DeleteItemPresenter = this;
                }
                return _progressBarForm;
            }
        }
        #endregion

        #region Presenter对应的Transefer
        /// <summary>
        /// 进度条进度发生变化时触发
        /// </summary>
        /// <param name="viewEntity"></param>
        public void ProgressChangedEvent(ProgressBarViewEntity viewEntity)
        {
            ProgressBarForm.SetProgress(viewEntity);
        }

        /// <summary>
        /// 删除宝贝结束触发
        /// </summary>
        public void DeleteItemEndEvent()
        {
            // isBreak is reset before Close, so the flag is false whenever the form closes because
            // the service reported the end of the run.
            ProgressBarForm.isBreak = false;
            ProgressBarForm.Close();
        }

        public void DeleteItemEndDelSingle(string onlinekey)
        {
            // Precondition: Start must have run first, since it is the only place that assigns
            // this field.
            _selectCreateDescItemPresenter.DeleteRow(onlinekey);
        }

        /// <summary>
        /// 开始执行时，初始化进度条
        /// </summary>
        /// <param name="viewEntity"></param>
        public void InitalProgress(ProgressBarViewEntity viewEntity)
        {
            // Called through the service's initial event, before progress events, so the form is
            // set up before SetProgress updates it.
            ProgressBarForm.InitialView(viewEntity);
        }
        #endregion

        /// <summary>
        /// 开始运行
        /// </summary>
        /// <param name="onlinekeys">id集合</param>
        public void Start(ISelectDeleteItemPresenter selectDeleteItemPresenter, IList<string> onlinekeys)
        {
            _selectCreateDescItemPresenter = selectDeleteItemPresenter;
            keys = onlinekeys;

            // The service is started before ShowDialog because ShowDialog blocks until the form
            // closes; reversing the order would start deleting only after the dialog was
            // dismissed.
            _deleteItemService.Start(onlinekeys);
            ProgressBarForm.ShowDialog();
        }

        /// <summary>
        /// 结束运行
        /// </summary>
        public void Stop()
        {
            // Only forwards the request; the form is still closed by the end event, not here.
            _deleteItemService.Stop();
        }

        #region Fields
        /// <summary>
        /// 批量删除服务层
        /// </summary>
        private IDeleteItemService _deleteItemService;

        /// <summary>
        /// 批量删除进度条界面
        /// </summary>
        private ProgressBarForm _progressBarForm;

        /// <summary>
        /// 批量查询所有页面
        /// </summary>
        private ISelectDeleteItemPresenter _selectCreateDescItemPresenter;

        /// <summary>
        /// 正在删除的宝贝集合
        /// </summary>
        private IList<string> keys = new List<string>();
        #endregion
    }
}
