/*
 * Runs the category-matching step of a copy task by hosting the shared TransSort component inside
 * a local view in CommonForm. When the component raises TransSortEnded with a new task id, the
 * handler loads that child task and saves the current TmpTaskid into OldTmpTaskid. It then stores
 * the new id and picks the next screen. The upload step comes next when source and target systems
 * match and every category is assigned; otherwise a result summary is shown. Stop halts and
 * releases the component, while Dispose only removes the local view.
 */
using System;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.TransSort.IPresenter;
using Renrafen.ToolBox.Common;
using jalrero.CopyTool.Common;
using jalrero.CopyTool.IPresenter;
using jalrero.CopyTool.IService;
using jalrero.CopyTool.View;

namespace jalrero.CopyTool.Presenter
{
    /// <summary>
    /// 类目识别Presenter
    /// </summary>
    public class TransSortPresente : ITransSortPresente 
    {
        private readonly ITransSortService _iTransSortServi;

        private int _taskTransId;

        /// <summary>
        /// Obtained from ObjectGetter on first use through TransDetaiPresente and never cleared by
        /// Stop or Dispose.
        /// </summary>
        private ITransDetaiPresente _transDetaiPresente;

        private ITransSortPresenter _transSortPresenter;

        /// <summary>
        /// Created lazily through TransSortResultPresente and kept after Dispose, like the upload
        /// presenter.
        /// </summary>
        private ITransSortResultPresente _transSortResultPresente;

        private ITransSortResultPresente _transSortResultPresenter;

        private TransSortView _transSortView;

        public TransSortPresente(ITransSortService iTransSortServi)
        {
            _iTransSortServi = iTransSortServi;
        }

        public ITransDetaiPresente TransDetaiPresente
        {
            get
            {
                if (_transDetaiPresente == null)
                {
                    _transDetaiPresente = ObjectGetter.GetPresenter<ITransDetaiPresente>();
                }
                return _transDetaiPresente;
            }
        }

        /// <summary>
        /// 类目识别成功率统计Presenter
        /// </summary>
        public ITransSortResultPresente TransSortResultPresente
        {
            get
            {
                if (_transSortResultPresente == null)
                {
                    _transSortResultPresente = ObjectGetter.GetPresenter<ITransSortResultPresente>();
                }
                return _transSortResultPresente;
            }
        }

        /// <summary>
        /// 类目识别View
        /// </summary>
        public TransSortView View
        {
            get
            {
                if (_transSortView == null)
                {
                    _transSortView = new TransSortView();
                    _transSortView.Presenter = this;
                }
                return _transSortView;
            }
        }

        /// <summary>
        /// 类目识别Presenter
        /// </summary>
        private ITransSortPresenter Presenter
        {
            get
            {
                if (_transSortPresenter == null)
                {
                    _transSortPresenter = ObjectGetter.GetPresenter<ITransSortPresenter>();
                    _transSortPresenter.ToolCode = CommonData.ToolCode;

                    // The handler is attached once per component instance, when it is first
                    // created.
                    _transSortPresenter.TransSortEnded += TransSortPresenterAutoTransEnd;
                }
                return _transSortPresenter;
            }
        }

        /// <summary>
        /// 开始类目识别
        /// </summary>
        /// <param name="taskDownloadID">任务编号</param>
        public void Start(int taskDownloadID)
        {
            // Accessing Presenter creates the component if needed, so its view exists before the
            // wrapper loads it and before the component starts.
            var display = Presenter.TransSortView;

            View.LoadView(display);
            CommonForm.GetInstance().LoadView(View);

            // The task id goes straight to the component; the id reported back in TransSortEnded
            // becomes the new TmpTaskid.
            Presenter.Start(taskDownloadID);
        }

        /// <summary>
        /// 停止类目识别
        /// </summary>
        public void Stop()
        {
            if (_transSortPresenter != null)
            {
                // The component is stopped and unhooked before disposal, so a late end event does
                // not reach this presenter.
                _transSortPresenter.OnStop();
                _transSortPresenter.TransSortEnded -= TransSortPresenterAutoTransEnd;
                _transSortPresenter.Dispose();
                _transSortPresenter = null;
            }

            Dispose();
        }

        /// <summary>
        /// 资源释放函数
        /// </summary>
        public void Dispose()
        {
            if (_transSortView != null)
            {
                _transSortView.Parent = null;
                _transSortView.Dispose();
                _transSortView = null;
            }
        }

        /// <summary>
        /// 自动类目识别
        /// </summary>
        private void TransSortPresenterAutoTransEnd(int taskTransId)
        {
            try
            {
                var child = _iTransSortServi.GetSpChildTask(taskTransId);
                // Without a child task the handler returns early, leaving both task ids and the
                // view unchanged.
                if (child == null)
                {
                    return;
                }

                // The old id must be saved before TmpTaskid is overwritten, because the upload
                // step writes history for both ids.
                CommonForm.GetInstance().OldTmpTaskid = CommonForm.GetInstance().TmpTaskid;
                CommonForm.GetInstance().TmpTaskid = taskTransId;
                
                //相同，如果是自动类目识别成功，显示 "终端、类目、属性上传"
                if (child.Fromsysid == child.Tosysid)
                {
                    // Same source and target system: if every category is assigned, the task skips
                    // the result screen and goes straight to upload; otherwise only the
                    // unmatched-result summary is shown.
                    var all = Presenter.AllAssignedSort();
                    if (all)
                    {
                        TransDetaiPresente.Start();
                    }
                    else
                    {
                        TransSortResultPresente.ShowTransSortResultByIsNoTransEnd();
                    }
                }
                else
                {
                    // Different systems always go through the full result summary, even when every
                    // category is assigned.
                    TransSortResultPresente.ShowTransSortResult();
                }

                //移除自动类目识别控件
                Dispose();
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, and the view then remains because Dispose is
                // skipped.
                Log.WriteLog(ex);
            }
        }
    }
}
