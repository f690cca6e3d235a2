// Renrafen.Tool.ComModule.Batch.Presenter.NameTaobaoPresenter: the batch title edit of Taobao items (INameTaobaoPresenter, which no part implements; the item list asks for it by the name BatchEdit_Name_Taobao), written from its interface and its callers.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 淘宝宝贝标题批量修改（给定的编辑内容为新标题）
    /// </summary>
    public class NameTaobaoPresenter : BatchEditPresenter<NameTaobaoViewEntity>, INameTaobaoPresenter
    {
        private INameTaobaoService _service = null;
        private INameTaobaoView _view = null;

        public NameTaobaoPresenter(INameTaobaoService nameTaobaoService, INameTaobaoView nameTaobaoView)
            : base(BatchEditTypeEnum.BatchEdit_Name_Taobao)
        {
            _service = nameTaobaoService;
            RegisterService(_service);
            _view = nameTaobaoView;
            _view.NameTaobaoPresenter = this;
        }

        public void OnChangeEditType(NameTaobaoViewEntity.ChangeTypeEnum changeType)
        {
            _view.ChangeControlsEnabled(changeType);
        }

        protected override NameTaobaoViewEntity GetViewEntity(string editValue)
        {
            return new NameTaobaoViewEntity { ChangeType = NameTaobaoViewEntity.ChangeTypeEnum.ReplaceAll, NewItemName = editValue };
        }

        protected override IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIds) { return _service.GetSourceViewEntityList(itemIds); }

        protected override string CheckUserOpt(NameTaobaoViewEntity viewEntity) { return _service.CheckUserOpt(viewEntity); }

        protected override IList<BatchItemViewEntity> GetPreviewResult(NameTaobaoViewEntity viewEntity, IList<BatchItemViewEntity> sourceViewEntityList, out string errorInfo)
        {
            IList<BatchItemViewEntity> targetViewEntityList = null;
            viewEntity.SourceViewEntityList = sourceViewEntityList;
            _service.GetPreviewResult(viewEntity, out targetViewEntityList, out errorInfo);
            return targetViewEntityList;
        }

        protected override IList<BatchItemViewEntity> SaveChange(NameTaobaoViewEntity viewEntity, IList<BatchItemViewEntity> sourceViewEntityList)
        {
            IList<BatchItemViewEntity> failedList = null;
            viewEntity.SourceViewEntityList = sourceViewEntityList;
            _service.SaveChange(viewEntity, out failedList);
            return failedList;
        }

        protected override void ShowView(IList<BatchItemViewEntity> items) { _view.IntialView(items); _view.ShowView(); }

        protected override void UpdateView(IList<BatchItemViewEntity> items, string errorInfo) { if (items != null) _view.UpdateView(items); _view.ShowChangeResult(errorInfo); }

        protected override void ResetView(IList<BatchItemViewEntity> items) { _view.ResetChange(); _view.IntialView(items); }

        protected override bool AskUser(string message) { return _view.AskUser(message); }

        protected override void CloseView() { _view.CloseView(); }
    }
}
