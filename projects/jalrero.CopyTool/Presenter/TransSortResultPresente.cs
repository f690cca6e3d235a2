/*
 * Shows the shared category-match result component inside a local view in CommonForm and controls
 * the move to the upload step. It keeps two lazily created components from ObjectGetter. The
 * result component has two show methods, one for the full summary and one for the unmatched-only
 * variant. A category-match component is used only to check that every category is assigned.
 * OnNextStep shows an error and stays on this screen while any category is unassigned; otherwise
 * it starts the upload presenter and removes its view.
 */
using System.Windows.Forms;
using Renrafen.Tool.ComModule.TransSort.IPresenter;
using Renrafen.ToolBox.Common;
using jalrero.CopyTool.Common;
using jalrero.CopyTool.IPresenter;
using jalrero.CopyTool.View;

namespace jalrero.CopyTool.Presenter
{
    /// <summary>
    /// 类目识别成功率统计Presenter
    /// </summary>
    public class TransSortResultPresente : ITransSortResultPresente 
    {
        /// <summary>
        /// Used only for the AllAssignedSort check in OnNextStep; neither Stop nor Dispose releases
        /// it.
        /// </summary>
        private ITransSortPresenter _transSortPresneter;

        private ITransSortResultPresenter _transSortResultPresenter;

        private TransSortResultView _transSortResultView;
       
        /// <summary>
        /// 类目识别成功率统计Presenter
        /// </summary>
        private ITransSortResultPresenter Presenter
        {
            get
            {
                if (_transSortResultPresenter == null)
                {
                    _transSortResultPresenter = ObjectGetter.GetPresenter<ITransSortResultPresenter>();
                    _transSortResultPresenter.ToolCode = CommonData.ToolCode;
                }
                return _transSortResultPresenter;
            }
        }
        
        /// <summary>
        /// 类目识别Presenter
        /// </summary>
        public ITransSortPresenter TransSortPresenter
        {
            get
            {
                if (_transSortPresneter == null)
                {
                    _transSortPresneter = ObjectGetter.GetPresenter<ITransSortPresenter>();
                    _transSortPresneter.ToolCode = CommonData.ToolCode;
                }
                return _transSortPresneter;
            }
        }

        /// <summary>
        /// 类目识别成功率统计View
        /// </summary>
        private TransSortResultView View
        {
            get
            {
                if (_transSortResultView == null)
                {
                    _transSortResultView = new TransSortResultView();
                    _transSortResultView.Presenter = this;
                }
                return _transSortResultView;
            }
        }
        
        /// <summary>
        /// 停止类目识别
        /// </summary>
        public void Stop()
        {
            if (_transSortResultPresenter != null)
            {
                _transSortResultPresenter.Dispose();
                _transSortResultPresenter = null;
            }

            Dispose();
        }
        
        /// <summary>
        /// 如果没有识别成功，展示类目识别成功率统计
        /// </summary>
        public void ShowTransSortResultByIsNoTransEnd()
        {
            // The component's view is loaded into the wrapper before the show call, so the result
            // fills in a control that is already in the form.
            var display = Presenter.TransSortResultVeiw;

            View.LoadView(display);
            CommonForm.GetInstance().LoadView(View);

            Presenter.ShowTransSortResultByIsNoTransEnd();
        }

        /// <summary>
        /// 类目识别成功率统计视图
        /// </summary>
        public void ShowTransSortResult()
        {
            var display = Presenter.TransSortResultVeiw;

            View.LoadView(display);
            // The View property was read on the line before, so the field is already set when it
            // is handed to the form.
            CommonForm.GetInstance().LoadView(_transSortResultView);

            Presenter.ShowTransSortResult();
        }

        /// <summary>
        /// 如果所有类目都成功，点击下一步操作
        /// </summary>
        public void OnNextStep()
        {
            //在这里需要判别是否所有类目都对应上，如果没有，弹出提示框。
            var all = TransSortPresenter.AllAssignedSort();
            // While any category is unassigned the view shows its error and the upload step is not
            // started.
            if (!all)
            {
                View.ShowErrorMessage();
                return;
            }

            // The upload presenter is fetched from ObjectGetter at this point rather than held in
            // a field.
            var presenter = ObjectGetter.GetPresenter<ITransDetaiPresente>();
            presenter.Start();

            // Only the local view is disposed; the result component is released only through Stop.
            Dispose();
        }
        
        /// <summary>
        /// 资源释放函数
        /// </summary>
        public void Dispose()
        {
            // Clearing Parent detaches the view from the form before disposal, and the field is
            // nulled so View can rebuild it.
            if (_transSortResultView != null)
            {
                _transSortResultView.Parent = null;
                _transSortResultView.Dispose();
                _transSortResultView = null;
            }
        }
    }
}
