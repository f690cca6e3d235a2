/*
 * Drives a product check and its progress display. A check starts from a list of ids or from a
 * task id; the presenter lazily creates one shared ItemCheckView, sets its progress bar range to
 * the id count and hands the ids to the check service. The service reports back through two events
 * wired in the constructor: progress updates go to the view, and completion is re-raised as the
 * presenter's own CheckFinished, through ToolServer.InvokeLabel when that reports InvokeRequired.
 * Empty input, an invalid task id and Stop each raise CheckFinished with null, so listeners are
 * told even when no check runs.
 */
using System.Windows.Forms;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.ItemCheck.View;
using Renrafen.ToolBox.Common;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System;
using Renrafen.ToolBox.Tool;

namespace Renrafen.Tool.ComModule.ItemCheck.Presenter
{
    /// <summary>
    /// 商品检测展示器
    /// </summary>
    class ItemCheckPresenter : CommonBasePresenter, IItemCheckPresenter
    {
        #region 变量
        /// <summary>
        /// Created on first need by a check start or by DisplayView, and cleared by Dispose; while
        /// it is null, progress reports are dropped.
        /// </summary>
        private ItemCheckView _itemCheckView = null;
        /// <summary>
        /// 检测服务
        /// </summary>
        private IItemCheckMsgService _itemCheckMsgService;
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="itemCheckMsgService">检测服务</param>
        public ItemCheckPresenter(IItemCheckMsgService itemCheckMsgService)
        {
            _itemCheckMsgService = itemCheckMsgService;
            // Service progress feeds the view, and service completion is forwarded to this
            // presenter's CheckFinished listeners.
            _itemCheckMsgService.ProgressChanged += new CheckProgressChanged(_itemCheckMsgService_ProgressChanged);
            _itemCheckMsgService.CheckFinished += new CheckFinished(_itemCheckMsgService_CheckFinished);
            RegisterService(_itemCheckMsgService);
        }       
        #endregion

        #region 接口实现
        /// <summary>
        /// 检测商品
        /// </summary>
        /// <param name="itemIdList">商品Id</param>
        public void CheckItemByIdList(IList<int> itemIdList)
        {
            // There is nothing to check, but listeners still receive CheckFinished with a null
            // list so they do not wait for a completion that never comes.
            if (itemIdList == null || itemIdList.Count == 0)
            {
                FireCheckFinishedSafe(null);
                return;
            }

            if(_itemCheckView==null)//没有步骤监控进度，则仅初始化检测的进度条
            {
                _itemCheckView=new ItemCheckView();
                _itemCheckView.ItemCheckPresenter = this;
            }
            // The range runs from 0 to the id count, so 5 ids give a bar from 0 to 5.
            _itemCheckView.InitialView("正在检测商品详情,请稍候...", itemIdList.Count, 0);
            _itemCheckMsgService.CheckItemAndSaveMsg(itemIdList);
        }

        /// <summary>
        /// 检测商品
        /// </summary>
        /// <param name="itemIdList">商品Id</param>
        public void CheckItemByIdListNoProgress(IList<int> itemIdList)
        {
            // Unlike CheckItemByIdList, empty input returns here without raising CheckFinished.
            if (itemIdList == null || itemIdList.Count == 0)
            {
               return;
            }
            // The list travels as the single params argument, which
            // CheckItemByIdListNoProgressDelegate reads back from parmas[0].
            ExcuteUseProgessBar.Excute("检测商品详情", new ExcuteDelegate(CheckItemByIdListNoProgressDelegate), itemIdList);
        }

        private object CheckItemByIdListNoProgressDelegate(params object[] parmas)
        {
            // The ids are copied into a List<int>, so any IList the caller passed reaches the
            // service.
            List<int> itemIdList = new List<int>((IList<int>)parmas[0]);
            _itemCheckMsgService.CheckItemByIdListNoProgress(itemIdList);
            return null;
        }

        /// <summary>
        /// 开始检测商品
        /// </summary>
        public void Start(int taskId)
        {
            // Task ids start at 1 here; an id of 0 or below ends at once with CheckFinished(null)
            // and no service call.
            if (taskId < 1)
            {
                FireCheckFinishedSafe(null);
                return;
            }

            // The ids come from the service and set the progress range the same way as in
            // CheckItemByIdList.
            IList<int> itemIdList = _itemCheckMsgService.GetItemIdListByTaskId(taskId);
            if (_itemCheckView == null)//没有步骤监控进度，则仅初始化检测的进度条
            {
                _itemCheckView = new ItemCheckView();
                _itemCheckView.ItemCheckPresenter = this;
            }
            _itemCheckView.InitialView("正在检测商品详情,请稍候...", itemIdList.Count, 0);
            _itemCheckMsgService.CheckItemAndSaveMsg(itemIdList);
        }
        /// <summary>
        /// 停止检测
        /// </summary>
        public void Stop()
        {
            _itemCheckMsgService.StopCheck();
            // Listeners are told the check ended with a null list, as for empty input.
            FireCheckFinishedSafe(null);
        }
        #endregion       

        #region 接口实现
        /// <summary>
        /// 释放
        /// </summary>
        public void Dispose()
        {
            // Clearing the field lets DisplayView or the next check build a fresh view, and turns
            // later progress reports into no-ops.
            if (_itemCheckView != null)
                _itemCheckView.Dispose();
            _itemCheckView = null;
        }

        /// <summary>
        /// 显示对象
        /// </summary>
        public UserControl DisplayView
        {
            get
            {
                // This is the same lazy creation the check starts use, so the host can show the
                // view before any check and the later check reuses it.
                if (_itemCheckView == null)
                {
                    _itemCheckView = new ItemCheckView();
                    _itemCheckView.ItemCheckPresenter = this;
                }
                return _itemCheckView;
            }
        }
        #endregion

        #region 检测完成事件
        /// <summary>
        /// This is the backing delegate for the custom event; add and remove are serialized by
        /// locking on the presenter.
        /// </summary>
        private CheckFinished _checkFinished;
        /// <summary>
        /// 检测完成
        /// </summary>
        public event CheckFinished CheckFinished
        {
            add
            {
                lock (this)
                {
                    _checkFinished += value;
                }
            }
            remove
            {
                lock (this)
                {
                    _checkFinished -= value;
                }
            }
        }

        private void FireCheckFinished(IList<int> itemIdList)
        {
            if (_checkFinished != null)
                _checkFinished(itemIdList);
        }
        private delegate void FireCheckFinishedDel(IList<int> itemIdList);

        private void FireCheckFinishedSafe(IList<int> itemIdList)
        {
            // When called off the thread that owns ToolServer.InvokeLabel, the event is raised
            // through its Invoke so handlers run on that thread; otherwise it is raised directly.
            if (ToolServer.InvokeLabel.InvokeRequired)
            {
                FireCheckFinishedDel d = new FireCheckFinishedDel(FireCheckFinished);
                ToolServer.InvokeLabel.Invoke(d,itemIdList);
            }
            else
            {
                FireCheckFinished(itemIdList);
            }
        }
        
        /// <summary>
        /// On service completion, the checked ids are passed on to listeners unchanged.
        /// </summary>
        private void _itemCheckMsgService_CheckFinished(IList<int> idList)//处理 检测完成事件
        {
            FireCheckFinishedSafe(idList);
        }
        #endregion

        #region 改变进度显示
        /// <summary>
        /// 进度条改变
        /// </summary>
        /// <param name="curValue">当前进度值</param>
        /// <param name="progressInfo">进度描述</param>
        void _itemCheckMsgService_ProgressChanged(int curValue, string progressInfo)
        {
            // Reports that arrive with no view, for example after Dispose, are ignored.
            if (_itemCheckView != null)
            {
                _itemCheckView.SetProgress(curValue, progressInfo);
            }
        }
        #endregion

    }
}
