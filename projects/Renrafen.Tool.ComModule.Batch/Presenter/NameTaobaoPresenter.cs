// Renrafen.Tool.ComModule.Batch.Presenter.NameTaobaoPresenter: the batch title edit of Taobao items (INameTaobaoPresenter, which no part implements; the item list asks for it by the name BatchEdit_Name_Taobao), written from its interface and its callers.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.IService;
using Renrafen.Tool.ComModule.Batch.IView;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 淘宝宝贝标题批量修改
    /// </summary>
    public class NameTaobaoPresenter : CommonBasePresenter, INameTaobaoPresenter
    {
        private INameTaobaoService _nameTaobaoService = null;
        private INameTaobaoView _nameTaobaoView = null;
        private IList<BatchItemViewEntity> _sourceViewEntityList = null;

        public event SaveEndEventHandle SaveEnd;

        public NameTaobaoPresenter(INameTaobaoService nameTaobaoService, INameTaobaoView nameTaobaoView)
        {
            _nameTaobaoService = nameTaobaoService;
            RegisterService(_nameTaobaoService);
            _nameTaobaoView = nameTaobaoView;
            _nameTaobaoView.NameTaobaoPresenter = this;
        }

        /// <summary>
        /// 没有编辑内容时打开修改窗口；有编辑内容时它就是所选宝贝的新标题，直接保存
        /// </summary>
        public void BatchItem(IList<int> itemIds, string editValue)
        {
            _sourceViewEntityList = _nameTaobaoService.GetSourceViewEntityList(itemIds);
            if (string.IsNullOrEmpty(editValue))
            {
                _nameTaobaoView.IntialView(_sourceViewEntityList);
                _nameTaobaoView.ShowView();
                return;
            }
            NameTaobaoViewEntity viewEntity = new NameTaobaoViewEntity();
            viewEntity.ChangeType = NameTaobaoViewEntity.ChangeTypeEnum.ReplaceAll;
            viewEntity.NewItemName = editValue;
            Save(viewEntity);
        }

        public void OnChangeEditType(NameTaobaoViewEntity.ChangeTypeEnum changeType)
        {
            _nameTaobaoView.ChangeControlsEnabled(changeType);
        }

        public void OnPreviewChange(NameTaobaoViewEntity viewEntity)
        {
            viewEntity.SourceViewEntityList = _sourceViewEntityList;
            IList<BatchItemViewEntity> targetViewEntityList = null;
            string errorInfo = null;
            _nameTaobaoService.GetPreviewResult(viewEntity, out targetViewEntityList, out errorInfo);
            if (targetViewEntityList.Count > 0)
            {
                _nameTaobaoView.UpdateView(targetViewEntityList);
            }
            _nameTaobaoView.ShowChangeResult(errorInfo);
        }

        public void OnResetChange()
        {
            _nameTaobaoView.ResetChange();
            _nameTaobaoView.IntialView(_sourceViewEntityList);
        }

        public void OnSaveChange(NameTaobaoViewEntity viewEntity)
        {
            string errorInfo = _nameTaobaoService.CheckUserOpt(viewEntity);
            if (!string.IsNullOrEmpty(errorInfo))
            {
                _nameTaobaoView.ShowChangeResult(errorInfo);
                return;
            }
            if (!_nameTaobaoView.AskUser("您确定要按照将当前设定进行批量修改吗?"))
            {
                return;
            }
            IList<BatchItemViewEntity> failedList = Save(viewEntity);
            if (failedList.Count > 0)
            {
                _nameTaobaoView.UpdateView(failedList);
                _nameTaobaoView.ShowChangeResult("总共有" + failedList.Count + "条商品修改失败");
                return;
            }
            _nameTaobaoView.CloseView();
        }

        public void OnCloseView()
        {
            _nameTaobaoView.CloseView();
        }

        private IList<BatchItemViewEntity> Save(NameTaobaoViewEntity viewEntity)
        {
            viewEntity.SourceViewEntityList = _sourceViewEntityList;
            IList<BatchItemViewEntity> failedList = null;
            _nameTaobaoService.SaveChange(viewEntity, out failedList);
            if (SaveEnd != null)
            {
                SaveEnd(BatchEditTypeEnum.BatchEdit_Name_Taobao);
            }
            return failedList;
        }
    }
}
