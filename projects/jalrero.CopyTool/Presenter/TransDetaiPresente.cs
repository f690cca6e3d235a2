/*
 * Hosts the shared upload component for the copy task inside a local wrapper view. Start loads
 * that component's view into the wrapper, puts the wrapper in CommonForm and starts the component
 * with the current TmpTaskid. When the component raises AutoTransEnd, history is written for the
 * old and new task ids and the copy-finished step is shown with the counts. Stop instead halts the
 * component, unhooks the handler and releases both the component and the view.
 */
using System;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.TransDetail.IPresenter;
using Renrafen.ToolBox.Common;
using jalrero.CopyTool.Common;
using jalrero.CopyTool.IPresenter;
using jalrero.CopyTool.IService;
using jalrero.CopyTool.View;

namespace jalrero.CopyTool.Presenter
{
    /// <summary>
    /// 终端、类目、属性上传页面Presenter
    /// </summary>
    public class TransDetaiPresente : ITransDetaiPresente
    {
        private readonly ITransDetaiService _transDetaiService;

        private ITransDetailPresenter _transDetailPresenter;

        private TransDetailView _transDetailView;

        public TransDetaiPresente(ITransDetaiService transDetaiService)
        {
            _transDetaiService = transDetaiService;
        }

        /// <summary>
        /// 终端、类目、属性上传组件Presenter
        /// </summary>
        private ITransDetailPresenter Presenter
        {
            get
            {
                if (_transDetailPresenter == null)
                {
                    _transDetailPresenter = ObjectGetter.GetPresenter<ITransDetailPresenter>();
                    _transDetailPresenter.ToolCode = CommonData.ToolCode;
                    // The end handler is attached only when the component is created, so repeated
                    // Start calls do not subscribe it twice.
                    _transDetailPresenter.AutoTransEnd += TransDetailPresenterAutoTransEnd;
                }
                return _transDetailPresenter;
            }
        }

        /// <summary>
        /// 终端、类目、属性上传页面View
        /// </summary>
        private TransDetailView View
        {
            get
            {
                if (_transDetailView == null)
                {
                    _transDetailView = new TransDetailView();
                    _transDetailView.Presenter = this;
                }
                return _transDetailView;
            }
        }
       
        public void Start()
        {
            // Reading Presenter here creates the component on first use, so its view exists before
            // the wrapper loads it.
            var display = Presenter.TransDetailView;

            View.LoadView(display);
            CommonForm.GetInstance().LoadView(View); 

            // The component starts only after its view is already in the form, so progress shows
            // from the first update.
            Presenter.Start(CommonForm.GetInstance().TmpTaskid);
        }

        /// <summary>
        /// 停止终端、类目、属性上传
        /// </summary>
        public void Stop()
        {
            //停止上传组件并释放
            if (_transDetailPresenter != null)
            {
                _transDetailPresenter.StopTrans();
                // Unsubscribing before disposal keeps a late AutoTransEnd from reaching this
                // presenter after Stop.
                _transDetailPresenter.AutoTransEnd -= TransDetailPresenterAutoTransEnd;
                _transDetailPresenter.Dispose();
                _transDetailPresenter = null;
            }

            Dispose();
        }

        /// <summary>
        /// 资源释放函数
        /// </summary>
        public void Dispose()
        {
            // Only the wrapper view is released here; after a normal end the component stays
            // alive, while Stop disposes it as well.
            if (_transDetailView != null)
            {
                _transDetailView.Parent = null;
                _transDetailView.Dispose();
                _transDetailView = null;
            }
        }

        /// <summary>
        /// 1、插入历史数据
        /// 2、展示复制完成页面
        /// </summary>
        /// <param name="totalCount"></param>
        /// <param name="successCount"></param>
        private void TransDetailPresenterAutoTransEnd(int totalCount, int successCount)
        {
            // Exceptions are logged and swallowed so they do not propagate back into the component
            // that raised the event; in that case Dispose is skipped and the wrapper stays on
            // screen.
            try
            {
                // OldTmpTaskid was set by the category-matching step just before it switched
                // TmpTaskid to the new task id.
                _transDetaiService.InsertHistoryData(CommonForm.GetInstance().OldTmpTaskid, CommonForm.GetInstance().TmpTaskid);
                
                var presenter = ObjectGetter.GetPresenter<ICopyFinishedPresenter>();
                presenter.Start(totalCount, successCount);

                Dispose();
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }
    }
}
