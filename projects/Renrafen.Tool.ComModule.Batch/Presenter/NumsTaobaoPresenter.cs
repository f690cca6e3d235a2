// Renrafen.Tool.ComModule.Batch.Presenter.NumsTaobaoPresenter: the batch stock edit of Taobao items (INumsTaobaoPresenter, which no part implements; asked for by the name BatchEdit_Nums_Taobao), written from its interface and its callers, as NameTaobaoPresenter.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 淘宝宝贝数量批量修改
    /// </summary>
    public class NumsTaobaoPresenter : CommonBasePresenter, INumsTaobaoPresenter
    {
        private const string SellPropertyInfo = "有销售属性的宝贝，数量为各销售属性数量之和，不在这里修改";
        private INumsTaobaoService _numsTaobaoService = null;
        private INumsTaobaoView _numsTaobaoView = null;
        private IList<BatchItemViewEntity> _sourceViewEntityList = null;

        public event SaveEndEventHandle SaveEnd;

        public NumsTaobaoPresenter(INumsTaobaoService numsTaobaoService, INumsTaobaoView numsTaobaoView)
        {
            _numsTaobaoService = numsTaobaoService;
            RegisterService(_numsTaobaoService);
            _numsTaobaoView = numsTaobaoView;
            _numsTaobaoView.NumsTaobaoPresenter = this;
        }

        /// <summary>
        /// 没有编辑内容时打开修改窗口；有编辑内容时它就是所选宝贝的新数量，直接保存
        /// </summary>
        public void BatchItem(IList<int> itemIds, string editValue)
        {
            _sourceViewEntityList = _numsTaobaoService.GetSourceViewEntityList(itemIds);
            if (string.IsNullOrEmpty(editValue))
            {
                _numsTaobaoView.IntialView(_sourceViewEntityList);
                _numsTaobaoView.ShowView();
                return;
            }
            Save(new NumsTaobaoViewEntity { Nums = editValue });
        }

        /// <summary>
        /// 有销售属性的宝贝标为失败
        /// </summary>
        public void OnPreviewChange(NumsTaobaoViewEntity viewEntity)
        {
            string errorInfo = _numsTaobaoService.CheckUserOpt(viewEntity.Nums);
            if (string.IsNullOrEmpty(errorInfo))
            {
                IList<BatchItemViewEntity> targetViewEntityList = new List<BatchItemViewEntity>();
                foreach (BatchItemViewEntity source in _sourceViewEntityList)
                {
                    bool hasSellProperty = _numsTaobaoService.GetSellProCount(source.ItemId) > 0;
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
                _numsTaobaoView.UpdateView(targetViewEntityList);
            }
            _numsTaobaoView.ShowChangeResult(errorInfo);
        }

        public void OnResetChange()
        {
            _numsTaobaoView.ResetChange();
            _numsTaobaoView.IntialView(_sourceViewEntityList);
        }

        public void OnSaveChange(NumsTaobaoViewEntity viewEntity)
        {
            string errorInfo = _numsTaobaoService.CheckUserOpt(viewEntity.Nums);
            if (!string.IsNullOrEmpty(errorInfo))
            {
                _numsTaobaoView.ShowChangeResult(errorInfo);
                return;
            }
            if (!_numsTaobaoView.BesureMsgBox("您确定要按照将当前设定进行批量修改吗?" + SellPropertyInfo + "。"))
            {
                return;
            }
            Save(viewEntity);
            _numsTaobaoView.CloseView();
        }

        public void OnCloseView()
        {
            _numsTaobaoView.CloseView();
        }

        private void Save(NumsTaobaoViewEntity viewEntity)
        {
            viewEntity.SourceViewEntityList = _sourceViewEntityList;
            _numsTaobaoService.SaveChange(viewEntity);
            if (SaveEnd != null)
            {
                SaveEnd(BatchEditTypeEnum.BatchEdit_Nums_Taobao);
            }
        }
    }
}
