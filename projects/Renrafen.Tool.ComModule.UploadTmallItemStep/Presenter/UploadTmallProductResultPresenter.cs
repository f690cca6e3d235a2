// Renrafen.Tool.ComModule.UploadTmallItemStep.Presenter.UploadTmallProductResultPresenter: the result of the Tmall product upload (the
// products' list with their failures; 下一步 uploads the failed ones again), which no part holds; written from its interface, its view
// (UploadTmallProductResultView) and TmallProductCompleteCheckPresenter, which starts it.
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.UploadItemStep.Common;
using Renrafen.Tool.ComModule.UploadTmallItemStep.IPresenter;
using Renrafen.Tool.ComModule.UploadTmallItemStep.Prensenter;
using Renrafen.Tool.ComModule.UploadTmallItemStep.View;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.Presenter
{
    /// <summary>
    /// 天猫产品上传结果
    /// </summary>
    public class UploadTmallProductResultPresenter : CommonBasePresenter, IUploadTmallProductResultPresenter
    {
        private UploadTmallProductResultView _view = null;
        private IShowTmallProductListPresenter _showTmallProductListPresenter = null;

        public UploadTmallProductResultView View
        {
            get
            {
                if (_view == null)
                {
                    _view = new UploadTmallProductResultView();
                    _view.UploadTmallProductResultPresenter = this;
                }
                return _view;
            }
        }

        private IShowTmallProductListPresenter ShowTmallProductListPresenter
        {
            get
            {
                if (_showTmallProductListPresenter == null)
                {
                    _showTmallProductListPresenter = ObjectGetter.GetPresenter<IShowTmallProductListPresenter>();
                    _showTmallProductListPresenter.ToolCode = ToolCode;
                }
                return _showTmallProductListPresenter;
            }
        }

        public void Start(Sp_task spTask)
        {
            this.ShowTmallProductListPresenter.Start(spTask);
            this.ShowTmallProductListPresenter.ShowTmallProductResult(spTask);
            this.View.ShowTmallProductResultList(this.ShowTmallProductListPresenter.DisplayView, spTask);
        }

        /// <summary>
        /// 重新上传上传失败的产品
        /// </summary>
        public void UploadTmallProduct(Sp_task spTask, bool isFirst)
        {
            ITmallProductCompleteCheckPresenter tmallProductCompleteCheckPresenter = ObjectGetter.GetPresenter<ITmallProductCompleteCheckPresenter>();
            tmallProductCompleteCheckPresenter.ToolCode = ToolCode;
            tmallProductCompleteCheckPresenter.UploadFailTmallProduct(spTask, isFirst);
        }

        public void GoHomePage()
        {
            ToolOperate toolOperate = ToolInfo.GetToolOperate(ToolCode);
            if (toolOperate != null)
            {
                toolOperate.GoHomePage();
            }
        }
    }
}
