// Renrafen.Tool.ComModule.Upload.Presenter.UploadResultPresenter: the upload result grid's presenter, which no part holds; written from IUploadResultPresenter and its callers, after the batch-edit tool's presenter of that name.
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.Item.IPresenter;
using Renrafen.Tool.ComModule.PicMove.IPresenter;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.Tool.ComModule.Upload.IService;
using Renrafen.Tool.ComModule.Upload.IView;
using Renrafen.Tool.ComModule.Upload.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.Upload.Presenter
{
    /// <summary>
    /// 上传结果：按店铺、状态、名称查看任务明细，修改、查看、移图、导出、删除选中的商品
    /// </summary>
    class UploadResultPresenter : CommonBasePresenter, IUploadResultPresenter
    {
        private readonly IUploadService _uploadService;
        private readonly IUploadResultView _uploadResultView;
        private IItemFormPresenter _itemFormPresenter;
        private readonly Dictionary<int, int> _dicModifyItemIdToUploadTaskId = new Dictionary<int, int>();
        private bool _showMovePhoto;
        private int _taskId;

        public UploadResultPresenter(IUploadService uploadService, IUploadResultView uploadResultView)
        {
            _uploadService = uploadService;
            _uploadResultView = uploadResultView;
            _uploadResultView.Presenter = this;
            RegisterService(_uploadService);
        }

        private IItemFormPresenter ItemFormPresenter
        {
            get
            {
                if (_itemFormPresenter == null)
                {
                    _itemFormPresenter = ObjectGetter.GetPresenter<IItemFormPresenter>();
                    _itemFormPresenter.ToolCode = ToolCode;
                    _itemFormPresenter.ItemEditComplete += ItemEditComplete;
                }
                return _itemFormPresenter;
            }
        }

        /// <summary>
        /// 修改过的商品清除它的上传失败信息
        /// </summary>
        private void ItemEditComplete(IList<int> modifyItemIdList)
        {
            foreach (int itemId in modifyItemIdList ?? new List<int>())
            {
                int uploadTaskId;
                if (_dicModifyItemIdToUploadTaskId.TryGetValue(itemId, out uploadTaskId))
                {
                    _uploadService.UpdateUploadMsg(uploadTaskId, string.Empty);
                    _uploadResultView.ShowUploadResult(uploadTaskId, string.Empty);
                }
            }
        }

        public UserControl UploadResultView
        {
            get { return _uploadResultView as UserControl; }
        }

        public void InitialView(IList<Bean> shops, IList<Bean> uploadStates, IList<int> batchEditTypeList, int taskId)
        {
            _taskId = taskId;
            _uploadResultView.InitialView(shops, uploadStates, batchEditTypeList);
        }

        public void ShowUploadResult(int shopId, int uploadState, IList<Sp_uploadTaskDetail> uploadTaskDetails)
        {
            ShowUploadResult(shopId, uploadState, uploadTaskDetails, true);
        }

        public void ShowUploadResult(int shopId, int uploadState, IList<Sp_uploadTaskDetail> uploadTaskDetails, bool showMovePhoto)
        {
            _showMovePhoto = showMovePhoto;
            _uploadResultView.ShowUploadResult(shopId, uploadState, uploadTaskDetails, showMovePhoto);
        }

        public void ShowMsg(int successCount, int failCount)
        {
            _uploadResultView.ShowMsg(successCount, failCount);
        }

        public void OnQueryUploadResult(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName)
        {
            ShowUploadResult(shopId, (int)uploadState, _uploadService.GetUploadResult(shopId, uploadState, searchName, _taskId), _showMovePhoto);
        }

        public void OnPictureMove(IList<int> itemIds)
        {
            IPicMovePresenter picMovePresenter = ObjectGetter.GetPresenter<IPicMovePresenter>();
            picMovePresenter.ToolCode = ToolCode;
            picMovePresenter.MoveItemsPics(itemIds, 0);
        }

        public void OnModifyItem(int uploadTaskId, int itemId, int sysId)
        {
            _dicModifyItemIdToUploadTaskId[itemId] = uploadTaskId;
            ItemFormPresenter.ModifyItem(itemId);
        }

        public void OnModifyItemList(IList<ItemEditObjForUpload> itemList, int itemId)
        {
            if (itemList == null || itemList.Count <= 0)
            {
                return;
            }
            IList<int> itemIds = new List<int>();
            Dictionary<int, string> itemErrorMsgDic = new Dictionary<int, string>();
            foreach (ItemEditObjForUpload item in itemList)
            {
                itemIds.Add(item.ItemId);
                if (!string.IsNullOrEmpty(item.ErrMsg))
                {
                    itemErrorMsgDic[item.ItemId] = item.ErrMsg;
                }
                _dicModifyItemIdToUploadTaskId[item.ItemId] = item.UploadTaskId;
            }
            ItemFormPresenter.ModifyItemList(itemIds, itemErrorMsgDic, itemId, false);
        }

        public void OnViewItem(int itemId)
        {
            Sp_item item = _uploadService.GetItem(itemId);
            if (item != null && !string.IsNullOrEmpty(item.Showurl))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(item.Showurl);
            }
        }

        public void OnBatchModifyItems(IList<int> itemIds, BatchEditTypeEnum editType, string editValue)
        {
            ObjectGetter.GetPresenterByName<IBatchItemPresenter>(editType.ToString()).BatchItem(itemIds, editValue);
        }

        public void OnExportItem(IList<ExportViewEntity> exportViewEntityList)
        {
            IExportPresenter exportPresenter = ObjectGetter.GetPresenter<IExportPresenter>();
            exportPresenter.ToolCode = ToolCode;
            exportPresenter.Start(exportViewEntityList, true);
        }

        public void DeleteItem(IList<int> selectItemIds)
        {
            IDeleteProgressBarPresent deleteProgressBarPresent = ObjectGetter.GetPresenter<IDeleteProgressBarPresent>();
            deleteProgressBarPresent.ToolCode = ToolCode;
            deleteProgressBarPresent.Start(this, selectItemIds);
        }

        public void DeleteRow(IList<int> itemIds)
        {
            _uploadResultView.DeleteRow(itemIds);
        }

        public IList<int> GetSelectItemIds()
        {
            return _uploadResultView.GetSelectItem();
        }
    }
}
