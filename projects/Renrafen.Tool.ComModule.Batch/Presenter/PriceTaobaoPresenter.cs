// Renrafen.Tool.ComModule.Batch.Presenter.PriceTaobaoPresenter: the batch price edit of Taobao items (IPriceTaobaoPresenter, which no part implements; asked for by the name BatchEdit_Price_Taobao), written from its interface and its callers, as NameTaobaoPresenter.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 淘宝宝贝价格批量修改
    /// </summary>
    public class PriceTaobaoPresenter : CommonBasePresenter, IPriceTaobaoPresenter
    {
        private IPriceTaobaoService _priceTaobaoService = null;
        private IPriceTaobaoView _priceTaobaoView = null;
        private IList<BatchItemViewEntity> _sourceViewEntityList = null;

        public event SaveEndEventHandle SaveEnd;

        public PriceTaobaoPresenter(IPriceTaobaoService priceTaobaoService, IPriceTaobaoView priceTaobaoView)
        {
            _priceTaobaoService = priceTaobaoService;
            RegisterService(_priceTaobaoService);
            _priceTaobaoView = priceTaobaoView;
            _priceTaobaoView.PriceTaobaoPresenter = this;
        }

        /// <summary>
        /// 没有编辑内容时打开修改窗口；有编辑内容时它就是所选宝贝的新价格，直接保存
        /// </summary>
        public void BatchItem(IList<int> itemIds, string editValue)
        {
            _sourceViewEntityList = _priceTaobaoService.GetSourceViewEntityList(itemIds);
            if (string.IsNullOrEmpty(editValue))
            {
                _priceTaobaoView.IntialView(_sourceViewEntityList);
                _priceTaobaoView.ShowView();
                return;
            }
            PriceTaobaoViewEntity viewEntity = new PriceTaobaoViewEntity();
            viewEntity.ChangeType = PriceTaobaoViewEntity.ChangeTypeEnum.NewPrice;
            viewEntity.NewPrice = editValue;
            Save(viewEntity);
        }

        public void OnChangeEditType(PriceTaobaoViewEntity.ChangeTypeEnum changeType)
        {
            _priceTaobaoView.ChangeControlsEnabled(changeType);
        }

        public void OnPreviewChange(PriceTaobaoViewEntity viewEntity)
        {
            viewEntity.SourceViewEntityList = _sourceViewEntityList;
            IList<BatchItemViewEntity> targetViewEntityList = null;
            string errorInfo = null;
            _priceTaobaoService.GetPreviewResult(viewEntity, out targetViewEntityList, out errorInfo);
            if (targetViewEntityList.Count > 0)
            {
                _priceTaobaoView.UpdateView(targetViewEntityList);
            }
            _priceTaobaoView.ShowChangeResult(errorInfo);
        }

        public void OnResetChange()
        {
            _priceTaobaoView.ResetChange();
            _priceTaobaoView.IntialView(_sourceViewEntityList);
        }

        public void OnSaveChange(PriceTaobaoViewEntity viewEntity)
        {
            string errorInfo = _priceTaobaoService.CheckUserOpt(viewEntity);
            if (!string.IsNullOrEmpty(errorInfo))
            {
                _priceTaobaoView.ShowChangeResult(errorInfo);
                return;
            }
            if (!_priceTaobaoView.AskUser("您确定要按照将当前设定进行批量修改吗?"))
            {
                return;
            }
            IList<BatchItemViewEntity> failedList = Save(viewEntity);
            if (failedList.Count > 0)
            {
                _priceTaobaoView.UpdateView(failedList);
                _priceTaobaoView.ShowChangeResult("总共有" + failedList.Count + "条商品修改失败");
                return;
            }
            _priceTaobaoView.CloseView();
        }

        public void OnCloseView()
        {
            _priceTaobaoView.CloseView();
        }

        private IList<BatchItemViewEntity> Save(PriceTaobaoViewEntity viewEntity)
        {
            viewEntity.SourceViewEntityList = _sourceViewEntityList;
            IList<BatchItemViewEntity> failedList = null;
            _priceTaobaoService.SaveChange(viewEntity, out failedList);
            if (SaveEnd != null)
            {
                SaveEnd(BatchEditTypeEnum.BatchEdit_Price_Taobao);
            }
            return failedList;
        }
    }
}
