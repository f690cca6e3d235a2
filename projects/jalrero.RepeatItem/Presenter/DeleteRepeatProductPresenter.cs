/*
 * Runs the deletion of duplicate items in a dialog and reports back to the result presenter when
 * the service finishes. The two Start overloads load the items differently: as nested lists for a
 * task and a set of ids, or as a flat list by id. Both then show the dialog. The dialog calls
 * DeleteRepeateProductList, and the service reports progress and completion through the events
 * subscribed in the constructor. On completion the form is closed, and the result presenter either
 * reloads the whole task or drops only the deleted ids, depending on whether a task id was stored.
 * CheckResultPresenter must be set before the completion event fires.
 */
using System.Collections.Generic;
using jalrero.RepeatItem.IPresenter;
using Renrafen.ToolBox.Common;
using jalrero.RepeatItem.View;
using jalrero.RepeatItem.IService;
using jalrero.RepeatItem.DbEntity;
using jalrero.RepeatItem.Common;

namespace jalrero.RepeatItem.Presenter
{
    public class DeleteRepeatProductPresenter : IDeleteRepeatProductPresenter
    {
        private DeleteRepeatProductForm _deleteRepeatProductForm;
        private IDeleteRepeatProductService _deletePreatProductService;

        /// <summary>
        /// Set only by the task overload of Start. A nonzero value makes completion reload the
        /// whole task; zero makes it refresh only _itemIds.
        /// </summary>
        private int _taskId;
        /// <summary>
        /// Ids last passed to DeleteRepeateProductList, kept for RefreshRepeatItemList when the
        /// delete completes.
        /// </summary>
        private IList<int> _itemIds;

        public DeleteRepeatProductPresenter(IDeleteRepeatProductService service)
        {
            _deletePreatProductService = service;
            _deletePreatProductService.ProgressChanged += new ProgressChangedEventHandler(_deletePreatProductService_ProgressChanged);
            _deletePreatProductService.DeleteRepeatProductCompleted += new DeleteRepeatProductCompletedEventHandler(_deletePreatProductService_RepeateCheckCompleted);
        }

        /// <summary>
        /// 加载删除视图
        /// </summary>
        public DeleteRepeatProductForm DeleteRepeatProductForm
        {
            get
            {
                if (_deleteRepeatProductForm == null)
                {
                    _deleteRepeatProductForm = new DeleteRepeatProductForm();
                    _deleteRepeatProductForm.DeleteRepeatProductPresenter = this;
                }
                return _deleteRepeatProductForm;
            }
        }

        public ICheckResultPresenter CheckResultPresenter
        {
            get;
            set;
        }

        /// <summary>
        /// 自动删除
        /// </summary>
        public void Start(int taskId, IList<int> IdList)
        {
            _taskId = taskId;
            // The service returns a list of item lists for the task and ids, and the form receives
            // it unchanged.
            IList<IList<Sp_repeatItem>> sp_repeatItemAndOperationList = _deletePreatProductService.GetAllRepeateItemList(taskId, IdList);

            DeleteRepeatProductForm.LoadRepeatProductAndOpreationType(sp_repeatItemAndOperationList);
            DeleteRepeatProductForm.ShowDialog();

        }

        /// <summary>
        /// 批量删除
        /// </summary>
        /// <param name="IdList"></param>
        public void Start(IList<int> IdList)
        {
            IList<Sp_repeatItem> sp_repeatItemList = _deletePreatProductService.GetRepeateItemListByIdList(IdList);

            DeleteRepeatProductForm.LoadRepeatItemList(sp_repeatItemList);

            DeleteRepeatProductForm.ShowDialog();

        }
        /// <summary>
        /// 删除重复商品
        /// </summary>
        /// <param name="itemIds"></param>
        public void DeleteRepeateProductList(IList<int> itemIds)
        {
            _itemIds = itemIds;
            // The ids are stored before the service call, so the completion handler has them even
            // if the service raises its completed event before returning.
            _deletePreatProductService.DeleteRepeateProductList(itemIds);

        }

        public void Stop()
        {
            _deletePreatProductService.StopDelete();
        }

        /// <summary>
        /// 停止删除
        /// </summary>
        public void StopDelete()
        {
            _deletePreatProductService.StopDelete();
        }

        /// <summary>
        /// 取消
        /// </summary>
        public void OnCancel()
        {
           Dispose();
        }

        #region 资源释放
        /// <summary>
        /// 资源释放
        /// </summary>
        public void Dispose()
        {
            // The field is set to null so the lazy property builds a new form for the next Start.
            if (_deleteRepeatProductForm != null)
            {
                _deleteRepeatProductForm.Parent = null;
                _deleteRepeatProductForm.Dispose();
                _deleteRepeatProductForm = null;
            }
        }
        #endregion

        #region 进度条更新
        private void _deletePreatProductService_ProgressChanged(ProgressBarViewEntity viewEntity)
        {
            // The field is tested, not the property, so a progress event that arrives after
            // Dispose does not create a new form just to show progress.
            if (_deleteRepeatProductForm != null)
            {
                DeleteRepeatProductForm.SetCurrentProgress(viewEntity);
            }
        }
        private void _deletePreatProductService_RepeateCheckCompleted(int repeatCount)
        {
            DeleteRepeatProductForm.Close();

            // Example: after AutoDelete with task 5, the result view is reloaded with Start(5).
            // After a batch delete with _taskId still 0, only the ids in _itemIds are removed from
            // the list.
            if (_taskId != 0)
            {
                CheckResultPresenter.Start(_taskId);
            }
            else
            {
                CheckResultPresenter.RefreshRepeatItemList(_itemIds);
            }
        }
        #endregion
    }
}
