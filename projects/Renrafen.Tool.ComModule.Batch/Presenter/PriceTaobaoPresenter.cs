// Renrafen.Tool.ComModule.Batch.Presenter.PriceTaobaoPresenter: the batch price edit of Taobao items (IPriceTaobaoPresenter, which no part implements; asked for by the name BatchEdit_Price_Taobao), written from its interface and its callers.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 淘宝宝贝价格批量修改（给定的编辑内容为新价格）
    /// </summary>
    public class PriceTaobaoPresenter : BatchEditPresenter<PriceTaobaoViewEntity>, IPriceTaobaoPresenter
    {
        private IPriceTaobaoService _service = null;
        private IPriceTaobaoView _view = null;

        public PriceTaobaoPresenter(IPriceTaobaoService priceTaobaoService, IPriceTaobaoView priceTaobaoView)
            : base(BatchEditTypeEnum.BatchEdit_Price_Taobao)
        {
            _service = priceTaobaoService;
            RegisterService(_service);
            _view = priceTaobaoView;
            _view.PriceTaobaoPresenter = this;
        }

        public void OnChangeEditType(PriceTaobaoViewEntity.ChangeTypeEnum changeType)
        {
            _view.ChangeControlsEnabled(changeType);
        }

        protected override PriceTaobaoViewEntity GetViewEntity(string editValue)
        {
            return new PriceTaobaoViewEntity { ChangeType = PriceTaobaoViewEntity.ChangeTypeEnum.NewPrice, NewPrice = editValue };
        }

        protected override IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIds) { return _service.GetSourceViewEntityList(itemIds); }

        protected override string CheckUserOpt(PriceTaobaoViewEntity viewEntity) { return _service.CheckUserOpt(viewEntity); }

        protected override IList<BatchItemViewEntity> GetPreviewResult(PriceTaobaoViewEntity viewEntity, IList<BatchItemViewEntity> sourceViewEntityList, out string errorInfo)
        {
            IList<BatchItemViewEntity> targetViewEntityList = null;
            viewEntity.SourceViewEntityList = sourceViewEntityList;
            _service.GetPreviewResult(viewEntity, out targetViewEntityList, out errorInfo);
            return targetViewEntityList;
        }

        protected override IList<BatchItemViewEntity> SaveChange(PriceTaobaoViewEntity viewEntity, IList<BatchItemViewEntity> sourceViewEntityList)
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
