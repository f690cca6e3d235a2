/*
 * Backs the upload result screen. It fills a lazily created UploadResultView with shops, states
 * and result rows, and answers the view's actions by querying the upload service or handing off to
 * presenters fetched through ObjectGetter. InitialView and ShowUploadResult store the task id and
 * move-photo flag, and later queries from the view reuse them. When items are opened for editing,
 * their upload-task and system ids are recorded, and after the item form reports an edit the
 * upload message of each matching task detail is cleared. Retrying switches back to the upload
 * view and restarts the current task.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using Renrafen.ToolBox.Common;
using jalrero.BatchEdit.IPresenter;
using jalrero.BatchEdit.View;
using jalrero.BatchEdit.IService;
using Renrafen.CommonUtil;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using Renrafen.Tool.ComModule.Item.IPresenter;
using jalrero.BatchEdit.Common;
using Renrafen.ToolBox.Tool;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.Common;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.Upload.IPresenter;
using Renrafen.Tool.ComModule.Upload.ViewEntity;
using Renrafen.Tool.ComModule.PicMove.IPresenter;
using IUploadPresenter = jalrero.BatchEdit.IPresenter.IUploadPresenter;
using ItemEditObjForUpload = jalrero.BatchEdit.IPresenter.ItemEditObjForUpload;

namespace jalrero.BatchEdit.Presenter
{
    /// <summary>
    /// 
    /// Title: UploadResultPresenter.cs
    /// 
    /// Description: 实现上传结果片面的表示层
    /// 
    /// </summary>
    public class UploadResultPresenter : CommonBasePresenter,IUploadResultPresenter
    {
        #region -- Private Field --

        private IUploadService _uploadService;
        private IPicMovePresenter _picMovePresenter;
        private IItemFormPresenter _itemFormPresenter;
        /// <summary>
        /// Holds the flag from the last ShowUploadResult call; OnQueryUploadResult reuses it when
        /// the view asks for rows again.
        /// </summary>
        private bool _showMovePhoto=false;
        private int _taskId;
        public IExportPresenter _exportPresenter;
        private IUploadPresenter _uploadPresenter;
        private UploadResultView _uploadResultView;

        #endregion

        #region -- Constructor --
        public UploadResultPresenter(IUploadService uploadService)
        {
            _uploadService = uploadService;
            RegisterService(_uploadService);
        }

        #endregion

        #region -- Private Property --
        /// <summary>
        /// 【商品数据】编辑表单的数据服务
        /// </summary>
        private IItemFormPresenter ItemFormPresenter
        {
            get
            {
                if (this._itemFormPresenter == null)
                {
                    this._itemFormPresenter = ObjectGetter.GetPresenter<IItemFormPresenter>();
                    // The completion handler is attached only when the presenter is first created,
                    // so each edit reaches this presenter once.
                    this._itemFormPresenter.ToolCode = CommonData.ToolCode;
                    this._itemFormPresenter.ItemEditComplete += new Renrafen.Tool.ComModule.Item.IPresenter.ItemEditCompleteEventHandle(_itemFormPresenter_ItemEditComplete);
                }
                return this._itemFormPresenter;
            }
        }

        /// <summary>
        /// 【批量修改】数据导出）
        /// </summary>
        public IExportPresenter ExportPresenter
        {
            get
            {
                if (this._exportPresenter == null)
                {
                    this._exportPresenter = ObjectGetter.GetPresenter<IExportPresenter>();
                    // Created and given the tool code only on first access; later exports reuse
                    // this instance.
                    this._exportPresenter.ToolCode = CommonData.ToolCode;
                }
                return this._exportPresenter;
            }
        }

        /// <summary>
        /// 【上传结果】的呈现
        /// </summary>
        public IUploadPresenter UploadPresenter
        {
            get
            {
                if (_uploadPresenter == null)
                {
                    _uploadPresenter = ObjectGetter.GetPresenter<IUploadPresenter>();
                }

                return _uploadPresenter;
            }
        }

        /// <summary>
        /// 获取【上传结果】的视图
        /// </summary>
        public UploadResultView uploadResultView
        {
            get
            {
                if (_uploadResultView == null)
                {
                    _uploadResultView = new UploadResultView();
                    _uploadResultView.Presenter = this;
                }

                return _uploadResultView;
            }
            set
            {
                _uploadResultView = value;
            }
        }

        /// <summary>
        /// 获取选择店铺的呈现
        /// </summary>
        IFirstStepSelectShopPresenter FirstStepSelectShopPresenter
        {
            get
            {
                // Not cached; each read asks ObjectGetter again.
                return ObjectGetter.GetPresenter<IFirstStepSelectShopPresenter>();
            }
        }

        /// <summary>
        /// 记录通过修改按钮修改的商品编号与任务编号的对应关系(修改一个对应一个)
        /// </summary>
        private Dictionary<int, int> _dicModifyItemIdToUploadTaskId = new Dictionary<int, int>();
        /// <summary>
        /// 记录通过修改按钮修改的商品编号与sysId编号的对应关系(修改一个对应一个)
        /// </summary>
        private Dictionary<int, int> _dicModifyItemIdToSysId = new Dictionary<int, int>();

        /// <summary>
        /// 商品信息修改后要执行的方法
        /// </summary>
        /// <param name="modifyItemIdList"></param>
        void _itemFormPresenter_ItemEditComplete(IList<int> modifyItemIdList)
        {
            // Runs only when both maps have entries. For each edited id that has a recorded
            // detail, that detail's upload message is set to empty. E.g. edits [7, 9] with only 7
            // recorded give one UpdateUploadMsg call, for 7's detail.
            if (modifyItemIdList != null &&
                _dicModifyItemIdToSysId.Count >0 && _dicModifyItemIdToUploadTaskId.Count > 0)
            {
                int uploadTaskId = 0;
                int itemId=0;
                for (int i = 0; i < modifyItemIdList.Count; i++)
                {
                    itemId = modifyItemIdList[i];
                    if (_dicModifyItemIdToUploadTaskId.ContainsKey(itemId))
                    {
                        uploadTaskId = _dicModifyItemIdToUploadTaskId[itemId];
                        _uploadService.UpdateUploadMsg(uploadTaskId,string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// 获得图片移动呈现层
        /// </summary>
        private IPicMovePresenter PicMovePresenter
        {
            get
            {
                // Re-fetched on each read and given the current tool code, so the field is
                // replaced every time.
                _picMovePresenter = ObjectGetter.GetPresenter<IPicMovePresenter>();
                _picMovePresenter.ToolCode = CommonData.ToolCode;

                return _picMovePresenter;
            }
            set
            {
                _picMovePresenter = value;
            }
        }
        #endregion

        #region -- IUploadResultPresenter 接口实现 --
        /// <summary>
        /// 查询上传结果记录
        /// </summary>
        /// <param name="shopId">上传结果窗口中选中的店铺</param>
        /// <param name="uploadState">上传结果窗口中选中的上传状态标签</param>
        /// <param name="searchName">上传结果窗口中输入的查询关键字</param>
        public void OnQueryUploadResult(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName)
        {
            // Scoped to _taskId from InitialView, so a query before InitialView uses 0.
            IList<Sp_uploadTaskDetail> uploadTaskDetails = _uploadService.GetUploadResult(shopId, uploadState, searchName,_taskId);
            // The enum is passed as its int value, together with the move-photo flag kept from the
            // last display.
            ShowUploadResult(shopId, (int)uploadState, uploadTaskDetails,_showMovePhoto);
        }

        /// <summary>
        /// 导出商品的处理
        /// </summary>
        /// <param name="exportViewEntityList"></param>
        public void OnExportItem(IList<ExportViewEntity> exportViewEntityList)
        {
            ExportPresenter.Start(exportViewEntityList, true);
        }

        /// <summary>
        /// 显示消息
        /// </summary>
        /// <param name="successCount"></param>
        /// <param name="failCount"></param>
        public void ShowMsg(int successCount, int failCount)
        {
            uploadResultView.ShowMsg(successCount, failCount);
            // Also reports the total (success plus fail), the success count and the fail count,
            // with the current time, to ToolServer.RenrafenData.
            ToolServer.RenrafenData.UploadFunDataNum("BatchEdit", "批量修改数量", successCount + failCount,successCount,failCount,DateTime.Now);
        }

        /// <summary>
        /// 处理【查看商品库存不足的图片】的事件
        /// </summary>
        /// <param name="itemIds"></param>
        public void OnPictureMove(IList<int> itemIds)
        {
            PicMovePresenter.MoveItemsPics(itemIds, 0);
        }

        /// <summary>
        /// 处理【修改商品】的事件
        /// </summary>
        /// <param name="uploadTaskId"></param>
        /// <param name="itemId"></param>
        public void OnModifyItem(int uploadTaskId, int itemId,int sysId)
        {
            // Indexer assignment, so opening the same item again replaces its earlier mapping
            // instead of throwing.
            _dicModifyItemIdToUploadTaskId[itemId] = uploadTaskId;
            _dicModifyItemIdToSysId[itemId] = sysId;
            ItemFormPresenter.ModifyItem(itemId);
        }
        /// <summary>
        /// 处理【查看所有商品】的事件
        /// </summary>
        public void OnModifyItemList(IList<ItemEditObjForUpload> itemList, int itemId)
        {
            if (itemList == null || itemList.Count <= 0)
            {
                return;
            }

            IList<int> itemIdList = new List<int>();  //传入的商品编号列表
            Dictionary<int, string> itemErrorMsgDic = new Dictionary<int, string>();  //上传的错误消息


            int instItemId = 0;
            for (int i = 0; i < itemList.Count; i++)
            {
                // Every item id goes into the list, but only non-empty messages go into the
                // dictionary. E.g. A with message "x" and B with none give ids [A, B] and messages
                // {A: "x"}.
                instItemId = itemList[i].ItemId;

                itemIdList.Add(instItemId);

                if (!string.IsNullOrEmpty(itemList[i].ErrMsg))
                {
                    itemErrorMsgDic[instItemId] = itemList[i].ErrMsg;
                }

                // Recorded so the edit-complete handler can find the task detail whose message to
                // clear.
                _dicModifyItemIdToUploadTaskId[instItemId] = itemList[i].UploadTaskId;
                _dicModifyItemIdToSysId[instItemId] = itemList[i].SysId;
            }


            ItemFormPresenter.ModifyItemList(itemIdList, itemErrorMsgDic, itemId, false);
        }

        /// <summary>
        /// 处理【批量修改选中商品，修改某一项】的事件。
        /// </summary>
        /// <param name="itemIds">选中的商品的商品编号数组。</param>
        /// <param name="editType">要修改的类型</param>
        /// <param name="editValue">要修改的值</param>
        public void OnBatchModifyItems(IList<int> itemIds, BatchEditTypeEnum editType, string editValue)
        {
            // The batch presenter is looked up by the enum member's name, so each edit type needs
            // a presenter registered under exactly that name.
            IBatchItemPresenter batchItemPresenter = ObjectGetter.GetPresenterByName<IBatchItemPresenter>(editType.ToString());
            batchItemPresenter.BatchItem(itemIds, editValue);
        }
        /// <summary>
        /// 初始化上传结果展示面板
        /// </summary>
        /// <param name="shops"></param>
        /// <param name="uploadStates"></param>
        /// <param name="batchEditTypeList"></param>
        /// <param name="taskId"></param>
        public void InitialView(IList<Bean> shops, IList<Bean> uploadStates, IList<int> batchEditTypeList,int taskId)
        {
            _taskId = taskId;
            // Stores the task id that later queries from the view will use.
            uploadResultView.InitialView(shops, uploadStates, batchEditTypeList);
        }

        /// <summary>
        /// 用指定的数据，呈现上传结果数据面板
        /// </summary>
        /// <param name="shopId">店铺编号</param>
        /// <param name="uploadState">上传状态</param>
        /// <param name="uploadTaskDetails">要呈现的数据</param>
        public void ShowUploadResult(int shopId, int uploadState, IList<Sp_uploadTaskDetail> uploadTaskDetails)
        {
            // Defaults the move-photo flag to true.
            ShowUploadResult(shopId, uploadState, uploadTaskDetails,true);
        }

        /// <summary>
        /// 用指定的数据，呈现上传结果数据面板
        /// </summary>
        /// <param name="shopId">店铺编号</param>
        /// <param name="uploadState">上传状态</param>
        /// <param name="uploadTaskDetails">要呈现的数据</param>
        public void ShowUploadResult(int shopId, int uploadState, IList<Sp_uploadTaskDetail> uploadTaskDetails,bool showMovePhoto)
        {
            // The flag is kept so that later queries from the view show rows the same way.
            _showMovePhoto = showMovePhoto;
            uploadResultView.ShowUploadResult( shopId,  uploadState,
                                               uploadTaskDetails, showMovePhoto);
        }

        /// <summary>
        /// 处理【查看商品】的事件
        /// </summary>
        public void OnViewItem(int itemId)
        {
            Sp_item item = _uploadService.GetItem(itemId);
            // Opens the browser only when the item exists and has a non-empty show URL; otherwise
            // nothing happens.
            if (item != null && !string.IsNullOrEmpty(item.Showurl))
            {
                UrlUtil.OpenUrlUseDefaultBrowser(item.Showurl);
            }
        }

        public IList<Sp_uploadTaskDetail> GetUploadResult(int shopId, Sp_uploadTaskDetail.UploadStateEnum uploadState, string searchName, int taskId)
        {
            return _uploadService.GetUploadResult(shopId, uploadState, searchName, taskId);
        }

        /// <summary>
        /// 获取上传结果的展示视图
        /// </summary>
        public UserControl UploadResultView
        {
            get { return uploadResultView; }
        }

        /// <summary>
        /// 返回首页
        /// </summary>
        public void GoHomePage()
        {
            // 回到 第1步：选择店铺 的视图。
            FirstStepSelectShopPresenter.ShowView();
        }

        /// <summary>
        /// 处理【重新执行修改】按钮的点击事件
        /// </summary>
        public void ReUpload()
        {
            // The upload view is displayed only when a tool view is set, but the restart below
            // runs either way.
            ToolViewBase toolViewBase = CommonData.ToolView;

            // 重新上传商品
            if (toolViewBase != null)
            {
                toolViewBase.DisplayView(UploadPresenter.UploadView);
            }

            // CommonData.Task must be set. Reupload(taskId) restarts with null edit types and
            // photo moving turned on.
            UploadPresenter.Reupload(CommonData.Task.Id);
        }

        #endregion
    }
}
