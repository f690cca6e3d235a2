// Renrafen.Tool.ComModule.Batch.Presenter.NumsTaobaoPresenter: the batch stock edit of Taobao items (INumsTaobaoPresenter, which no part implements; asked for by the name BatchEdit_Nums_Taobao), written from its interface and its callers.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 淘宝宝贝数量批量修改（给定的编辑内容为新数量）
    /// </summary>
    public class NumsTaobaoPresenter : BatchEditPresenter<NumsTaobaoViewEntity>, INumsTaobaoPresenter
    {
        private const string SellPropertyInfo = "有销售属性的宝贝，数量为各销售属性数量之和，不在这里修改";
        private INumsTaobaoService _service = null;
        private INumsTaobaoView _view = null;

        public NumsTaobaoPresenter(INumsTaobaoService numsTaobaoService, INumsTaobaoView numsTaobaoView)
            : base(BatchEditTypeEnum.BatchEdit_Nums_Taobao)
        {
            _service = numsTaobaoService;
            RegisterService(_service);
            _view = numsTaobaoView;
            _view.NumsTaobaoPresenter = this;
        }

        protected override NumsTaobaoViewEntity GetViewEntity(string editValue)
        {
            return new NumsTaobaoViewEntity { Nums = editValue };
        }

        protected override IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIds) { return _service.GetSourceViewEntityList(itemIds); }

        protected override string CheckUserOpt(NumsTaobaoViewEntity viewEntity) { return _service.CheckUserOpt(viewEntity.Nums); }

        /// <summary>
        /// 有销售属性的宝贝标为失败
        /// </summary>
        protected override IList<BatchItemViewEntity> GetPreviewResult(NumsTaobaoViewEntity viewEntity, IList<BatchItemViewEntity> sourceViewEntityList, out string errorInfo)
        {
            IList<BatchItemViewEntity> targetViewEntityList = new List<BatchItemViewEntity>();
            errorInfo = CheckUserOpt(viewEntity);
            if (!string.IsNullOrEmpty(errorInfo))
            {
                return targetViewEntityList;
            }
            foreach (BatchItemViewEntity source in sourceViewEntityList)
            {
                bool hasSellProperty = _service.GetSellProCount(source.ItemId) > 0;
                targetViewEntityList.Add(new BatchItemViewEntity
                {
                    ItemId = source.ItemId,
                    ItemName = source.ItemName,
                    CurrentValue = source.CurrentValue,
                    EditedValue = hasSellProperty ? source.CurrentValue : viewEntity.Nums,
                    EditState = hasSellProperty ? EditStateEnum.Fail : EditStateEnum.Success
                });
                if (hasSellProperty)
                {
                    errorInfo = SellPropertyInfo;
                }
            }
            return targetViewEntityList;
        }

        protected override IList<BatchItemViewEntity> SaveChange(NumsTaobaoViewEntity viewEntity, IList<BatchItemViewEntity> sourceViewEntityList)
        {
            viewEntity.SourceViewEntityList = sourceViewEntityList;
            _service.SaveChange(viewEntity);
            return new List<BatchItemViewEntity>();
        }

        protected override void ShowView(IList<BatchItemViewEntity> items) { _view.IntialView(items); _view.ShowView(); }

        protected override void UpdateView(IList<BatchItemViewEntity> items, string errorInfo) { if (items != null) _view.UpdateView(items); _view.ShowChangeResult(errorInfo); }

        protected override void ResetView(IList<BatchItemViewEntity> items) { _view.ResetChange(); _view.IntialView(items); }

        protected override bool AskUser(string message) { return _view.BesureMsgBox(message + SellPropertyInfo + "。"); }

        protected override void CloseView() { _view.CloseView(); }
    }
}
