/*
 * Drives a Taobao-to-Tmall conversion service for one task and shows its progress on a lazily
 * created view. The constructor subscribes to the service's progress and finish events; progress
 * goes to the view when one exists, and the finish is raised again as convertFinished. Start looks
 * up the task's item ids, sets up the view's progress for that count and hands the ids to the
 * service. Stop and ToolCode changes pass straight through to the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.TransDetail.View;
using Renrafen.Tool.ComModule.TransDetail.IService;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;

namespace Renrafen.Tool.ComModule.TransDetail.Presenter
{
    /// <summary>
    /// 转换淘宝商品属性为天猫商品属性（包括转换商品详情）
    /// </summary>
    class TransTaobaoToTmallPresenter : CommonBasePresenter, ITransTaobaoToTmallPresenter
    {
        private ITransTaobaoToTmallService _Service = null;

        private TransTaobaoToTmallView _transTaobaoToTmallView = null;

        /// <summary>
        /// The event handlers are attached once, here. Registering the service makes every later
        /// ToolCode assignment reach it.
        /// </summary>
        public TransTaobaoToTmallPresenter(ITransTaobaoToTmallService transTaobaoToTmallService)
        {
            _Service = transTaobaoToTmallService;
            _Service.transFinished += new TransFinished(_Service_convertFinished);
            _Service.progressChanged += new ProgressChanged(_Service_progressChanged);
            RegisterService(_Service);
        }

        /// <summary>
        /// Progress reported before the view exists is dropped, because nothing creates the view on
        /// this path.
        /// </summary>
        void _Service_progressChanged(int curValue, string progressInfo)
        {
            if (_transTaobaoToTmallView != null)
            {
                _transTaobaoToTmallView.SetProgress(curValue, progressInfo);
            }
        }

        /// <summary>
        /// Forwards the service's finish with no arguments and does nothing when there is no
        /// subscriber.
        /// </summary>
        void _Service_convertFinished()
        {
            if (convertFinished != null)
            {
                convertFinished();
            }
        }

        #region ITransTaobaoToTmallPresenter 成员

        /// <summary>
        /// The getter creates the view on first use and links it back to this presenter. Setting
        /// null makes the next read create a new view.
        /// </summary>
        public TransTaobaoToTmallView View
        {
            get 
            {
                if (_transTaobaoToTmallView == null)
                {
                    _transTaobaoToTmallView = new TransTaobaoToTmallView();
                    _transTaobaoToTmallView.TransTaobaoToTmallPresenter = this;
                }
                return _transTaobaoToTmallView;
            }
            set { _transTaobaoToTmallView = value; }

        }

        /// <summary>
        /// Unlike Start, this passes the ids to the service without a null or empty check and
        /// without initializing the view's progress.
        /// </summary>
        public void TransToTmall(int taskId)
        {
            IList<int> itemIdList = _Service.GetItemIdListByTaskId(taskId);
            _Service.Trans(itemIdList);
        }

        public void Start(int taskId)
        {
            IList<int> itemIdList = _Service.GetItemIdListByTaskId(taskId);
            // A null list ends here, and an empty list also does nothing, because the check below
            // needs at least one id.
            if (itemIdList == null) return;
            if (itemIdList.Count > 0)
            {
                View.InitialView("正在转换商品销售属性,请稍候...", itemIdList.Count, 0);
                _Service.Trans(itemIdList);
            }
        }

        public void Stop()
        {
            _Service.Stop();
        }

        #endregion

        #region IDisposable 成员

        public void Dispose()
        {
            // The view may never have been created, because the field is only set by the View
            // getter or setter.
            if (_transTaobaoToTmallView != null)
            {
                _transTaobaoToTmallView.Dispose();
            }
            _transTaobaoToTmallView = null;
        }

        #endregion        

        #region ICommonPresenterBase 成员


        /// <summary>
        /// Reading this creates the view through the View getter if it does not exist yet.
        /// </summary>
        public System.Windows.Forms.UserControl DisplayView
        {
            get { return View; }
        }

        #endregion        

        #region ITransTaobaoToTmallPresenter 成员


        public event ConvertFinished convertFinished;

        #endregion
    }
}
