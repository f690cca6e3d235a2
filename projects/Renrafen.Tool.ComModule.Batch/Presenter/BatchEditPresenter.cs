// Renrafen.Tool.ComModule.Batch.Presenter.BatchEditPresenter: what the module's written batch edit presenters of one value (title, price; no part holds them) share: open the window or save a given value, preview, reset, save with the user's consent, and tell the caller that the save ended.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;

namespace Renrafen.Tool.ComModule.Batch.Presenter
{
    /// <summary>
    /// 批量修改Presenter基类（T 为该修改的ViewEntity）
    /// </summary>
    public abstract class BatchEditPresenter<T> : CommonBasePresenter
    {
        private readonly BatchEditTypeEnum _editType;
        private IList<BatchItemViewEntity> _sourceViewEntityList = null;

        public event SaveEndEventHandle SaveEnd;

        protected BatchEditPresenter(BatchEditTypeEnum editType)
        {
            _editType = editType;
        }

        #region 该修改的Service和窗口
        protected abstract IList<BatchItemViewEntity> GetSourceViewEntityList(IList<int> itemIds);

        /// <summary>
        /// 把所选宝贝都改成 editValue 的修改
        /// </summary>
        protected abstract T GetViewEntity(string editValue);

        protected abstract string CheckUserOpt(T viewEntity);

        protected abstract IList<BatchItemViewEntity> GetPreviewResult(T viewEntity, IList<BatchItemViewEntity> sourceViewEntityList, out string errorInfo);

        /// <summary>
        /// 保存，返回失败的宝贝
        /// </summary>
        protected abstract IList<BatchItemViewEntity> SaveChange(T viewEntity, IList<BatchItemViewEntity> sourceViewEntityList);

        protected abstract void ShowView(IList<BatchItemViewEntity> items);

        protected abstract void UpdateView(IList<BatchItemViewEntity> items, string errorInfo);

        protected abstract void ResetView(IList<BatchItemViewEntity> items);

        protected abstract bool AskUser(string message);

        protected abstract void CloseView();
        #endregion

        /// <summary>
        /// 没有编辑内容时打开修改窗口；有编辑内容时所选宝贝都改成它，直接保存
        /// </summary>
        public void BatchItem(IList<int> itemIds, string editValue)
        {
            _sourceViewEntityList = GetSourceViewEntityList(itemIds);
            if (string.IsNullOrEmpty(editValue))
            {
                ShowView(_sourceViewEntityList);
                return;
            }
            Save(GetViewEntity(editValue));
        }

        public void OnPreviewChange(T viewEntity)
        {
            string errorInfo = null;
            IList<BatchItemViewEntity> targetViewEntityList = GetPreviewResult(viewEntity, _sourceViewEntityList, out errorInfo);
            UpdateView(targetViewEntityList.Count > 0 ? targetViewEntityList : null, errorInfo);
        }

        public void OnResetChange()
        {
            ResetView(_sourceViewEntityList);
        }

        public void OnSaveChange(T viewEntity)
        {
            string errorInfo = CheckUserOpt(viewEntity);
            if (!string.IsNullOrEmpty(errorInfo))
            {
                UpdateView(null, errorInfo);
                return;
            }
            if (!AskUser("您确定要按照将当前设定进行批量修改吗?"))
            {
                return;
            }
            IList<BatchItemViewEntity> failedList = Save(viewEntity);
            if (failedList.Count > 0)
            {
                UpdateView(failedList, "总共有" + failedList.Count + "条商品修改失败");
                return;
            }
            CloseView();
        }

        public void OnCloseView()
        {
            CloseView();
        }

        private IList<BatchItemViewEntity> Save(T viewEntity)
        {
            IList<BatchItemViewEntity> failedList = SaveChange(viewEntity, _sourceViewEntityList);
            if (SaveEnd != null)
            {
                SaveEnd(_editType);
            }
            return failedList;
        }
    }
}
