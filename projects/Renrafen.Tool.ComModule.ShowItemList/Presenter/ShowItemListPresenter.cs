/*
 * Loads the items of one task (Sp_task) through IShowItemListService into ShowItemListView, and
 * routes the view's actions (editing, checking, picture and watermark handling, mobile
 * descriptions, batch renames, promotion clearing) to helper presenters. Each helper presenter is
 * created on first use through ObjectGetter and given this presenter's ToolCode. The task passed
 * to Start is kept in _spTask and reused by later queries, reloads and checks, so Start must run
 * before them. Helpers report back through events (edit complete, restore finished, check
 * finished, batch save end), and the handlers either refresh only the affected rows or reload the
 * whole list through Start. Per-item check results are written back with SaveCheckResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renrafen.Tool.ComModule.ShowItemList.IService;
using Renrafen.Tool.ComModule.ShowItemList.View;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ShowItemList.IPresenter;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.Tool.ComModule.Export.ViewEntity;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;
using SysEnum = Renrafen.Tool.ComModule.ShowItemList.ViewEntity.SysEnum;
using DevExpress.XtraEditors;
using Renrafen.Tool.ComModule.ItemCheck.IService;
using Renrafen.Tool.ComModule.Batch.IPresenter;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.Tool.ComModule.ItemCheck.IPresenter;
using Renrafen.Tool.ComModule.PicMove.IPresenter;
using Renrafen.Tool.ComModule.Item.IPresenter;
using RenrafenDataUtil;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.Tool.ComModule.ShowItemList.Presenter
{
    /// <summary>
    /// Presenter behind the item list screen. It owns the view and the list service, and lazily
    /// holds the helper presenters that the view's buttons reach through it.
    /// </summary>
    public class ShowItemListPresenter : CommonBasePresenter, IShowItemListPresenter
    {
        #region 字段
        /// <summary>
        /// 手机详情生成功能展示类
        /// </summary>
        private ICreateMobileDescPresenter _createMobileDescPresenter;
        /// <summary>
        /// 手机详情展示类
        /// </summary>
        private IShowMobileDescPresenter _showMobileDescPresenter;
        ShowItemListView _showItemListView = null;
        IShowItemListService _showItemListService = null;
        IHandlePicturePresenter _handlePicturePresenter = null;
        IDescPictureHandlePresenter _descPictureHandlePresenter = null;
        /// <summary>
        /// Item ids from the last plUpdateName call, read again by batchItemPresenter_SaveEnd to
        /// refresh those rows once the batch rename is saved.
        /// </summary>
        IList<int> _idList = null;
        INameRestorePresent _nameRestorePresent = null;
        /// <summary>
        /// Task set by either Start overload, read by every query, by the high search form and by
        /// each full reload after a restore or check.
        /// </summary>
        Sp_task _spTask = null;
        /// <summary>
        /// Query from the last accepted high search. OnHighSearch replaces it with the object the
        /// search form leaves in its Tag.
        /// </summary>
        ProductListQuery productListQuery = new ProductListQuery();
        List<int> _rowIndexList = null;
        /// <summary>
        /// 更改主图顺序
        /// </summary>
        private IReplacePicPresenter _replacePicPresenter;
        /// <summary>
        /// 一键清除促销详情
        /// </summary>
        private IBatchRemovePresenter _batchRemovePresenter;
        /// <summary>
        /// IsMakePackage
        /// </summary>
        private bool _isMAKEPACKAGE = false;
        /// <summary>
        /// 商品检测器
        /// </summary>
        private IItemCheckService _itemCheckService = null;
        /// <summary>
        /// 批量修改后刷新
        /// </summary>
        private bool _checkOnBatchEdit = false;
        /// <summary>
        /// 主图水印处理Presenter
        /// </summary>
        private IMainPictureWaterMarkPresenter _mainPictureWaterMarkPresenter = null;
        /// <summary>
        /// Created together with its ItemEditComplete subscription in the ItemFormPresenter getter.
        /// </summary>
        IItemFormPresenter _itemFormPresenter = null;
        /// <summary>
        /// Created together with its CheckFinished subscription in the ItemCheckPresenter getter.
        /// </summary>
        IItemCheckPresenter _itemCheckPresenter = null;
        IPicMovePresenter _picMovePresenter = null;
        #endregion

        #region 构造
        /// <summary>
        /// Hands the service to the base class through RegisterService as well as keeping it in a
        /// field for direct calls.
        /// </summary>
        public ShowItemListPresenter(IShowItemListService ShowItemListService)
        {
            _showItemListService = ShowItemListService;
            this.RegisterService(_showItemListService);
        }
        #endregion

        #region 接口方法
        /// <summary>
        /// The getter creates the view on first access and gives it a back-reference to this
        /// presenter, so view events can call the methods below. The setter stores a view without
        /// setting that back-reference.
        /// </summary>
        public ShowItemListView ShowItemListView
        {
            get
            {
                if (_showItemListView == null)
                {
                    _showItemListView = new ShowItemListView();
                    _showItemListView.ShowItemListPresenter = this;
                }
                return _showItemListView;
            }
            set
            {
                _showItemListView = value;
            }
        }
        /// <summary>
        /// 商品属性恢复器
        /// </summary>
        public INameRestorePresent NameRestorePresenter
        {
            get
            {
                if (_nameRestorePresent == null)
                {
                    // The RestoreFinished subscription is made only when the presenter is first
                    // created, so the handler is attached once however often the property is read.
                    _nameRestorePresent = ObjectGetter.GetPresenter<INameRestorePresent>();
                    _nameRestorePresent.RestoreFinished += new RestoreFinished(_nameRestorePresent_RestoreFinished);
                    // ToolCode is copied only at creation, so a later change to this presenter's
                    // ToolCode does not reach the helper. The same holds for the other lazy helper
                    // properties.
                    _nameRestorePresent.ToolCode = this.ToolCode;
                }
                return _nameRestorePresent;
            }
        }
        /// <summary>
        /// 生成手机详情
        /// </summary>
        public ICreateMobileDescPresenter CreateMobileDescPresenter
        {
            get
            {
                if (_createMobileDescPresenter == null)
                {
                    _createMobileDescPresenter = ObjectGetter.GetPresenter<ICreateMobileDescPresenter>();
                    _createMobileDescPresenter.ToolCode = this.ToolCode;
                }
                return _createMobileDescPresenter;
            }
        }
        /// <summary>
        /// 手机浏览详情
        /// </summary>
        public IShowMobileDescPresenter ShowMobileDescPresenter
        {
            get
            {
                if (_showMobileDescPresenter == null)
                {
                    _showMobileDescPresenter = ObjectGetter.GetPresenter<IShowMobileDescPresenter>();
                    _showMobileDescPresenter.ToolCode = this.ToolCode;
                }
                return _showMobileDescPresenter;
            }
        }
        /// <summary>
        /// 主图水印处理Presenter
        /// </summary>
        private IMainPictureWaterMarkPresenter MainPictureWaterMarkPresenter
        {
            get
            {
                if (_mainPictureWaterMarkPresenter == null)
                {
                    _mainPictureWaterMarkPresenter = ObjectGetter.GetPresenter<IMainPictureWaterMarkPresenter>();
                    _mainPictureWaterMarkPresenter.ToolCode = this.ToolCode;
                }
                return _mainPictureWaterMarkPresenter;

            }
            set
            {
                _mainPictureWaterMarkPresenter = value;
            }
        }
        /// <summary>
        /// 描述图片处理Presenter
        /// </summary>
        public IDescPictureHandlePresenter DescPictureHandlePresenter
        {
            get
            {
                if (_descPictureHandlePresenter == null)
                {
                    _descPictureHandlePresenter = ObjectGetter.GetPresenter<IDescPictureHandlePresenter>();
                    _descPictureHandlePresenter.ToolCode = this.ToolCode;
                }
                return _descPictureHandlePresenter;
            }
            set
            {
                _descPictureHandlePresenter = value;
            }
        }
        /// <summary>
        /// Private helper for item editing. Its ItemEditComplete event drives the row refresh in
        /// _itemFormPresenter_ItemEditComplete.
        /// </summary>
        private IItemFormPresenter ItemFormPresenter
        {
            get
            {
                if (_itemFormPresenter == null)
                {
                    _itemFormPresenter = ObjectGetter.GetPresenter<IItemFormPresenter>();
                    _itemFormPresenter.ToolCode = this.ToolCode;
                    _itemFormPresenter.ItemEditComplete += new ItemEditCompleteEventHandle(_itemFormPresenter_ItemEditComplete);
                }
                return _itemFormPresenter;
            }
        }
        /// <summary>
        /// 图片处理Presenter
        /// </summary>
        public IHandlePicturePresenter HandlePicturePresenter
        {
            get
            {
                if (_handlePicturePresenter == null)
                {
                    _handlePicturePresenter = ObjectGetter.GetPresenter<IHandlePicturePresenter>();
                    _handlePicturePresenter.ToolCode = this.ToolCode;
                }
                return _handlePicturePresenter;
            }
            set
            {
                _handlePicturePresenter = value;
            }
        }
        public IItemCheckPresenter ItemCheckPresenter
        {
            get
            {
                if (_itemCheckPresenter == null)
                {
                    // The CheckFinished handler closes the shared check dialog and refreshes the
                    // list. OnItemCheck depends on that handler to end its modal dialog.
                    _itemCheckPresenter = ObjectGetter.GetPresenter<IItemCheckPresenter>();
                    _itemCheckPresenter.ToolCode = this.ToolCode;
                    _itemCheckPresenter.CheckFinished += new Renrafen.Tool.ComModule.ItemCheck.IPresenter.CheckFinished(_itemCheckPresenter_CheckFinished);
                }
                return _itemCheckPresenter;
            }
        }
        public IPicMovePresenter PicMovePresenter
        {
            get
            {
                if (_picMovePresenter == null)
                {
                    _picMovePresenter = ObjectGetter.GetPresenter<IPicMovePresenter>();
                    _picMovePresenter.ToolCode = this.ToolCode;
                }
                return _picMovePresenter;
            }
        }
        /// <summary>
        /// Sets up the toolbar for the task's platform and then loads the list. A Sysid of 2 hides
        /// the menu buttons and any other value shows them. A Sysid of 9 also calls MainVislse. The
        /// list is then loaded with an empty search name.
        /// </summary>
        public void Start(Sp_task spTask)
        {
            _spTask = spTask;
            if (spTask.Sysid == 2)
            {
                this.ShowItemListView.ShowOrHiddenMenuButton(false);
            }
            else
            {
                this.ShowItemListView.ShowOrHiddenMenuButton(true);
            }
            //控制功能按钮
            if (_showItemListView.ifDeledOrNot)
            {
                this.ShowItemListView.HiddenOneKeyDel();
            }
            if (spTask.Sysid == 9)
            {
                this.ShowItemListView.MainVislse();
            }
            IList<ShowItemListViewEntity> resultIList = _showItemListService.GetShowItemList(_spTask, string.Empty);
            this.ShowItemListView.ShowShowItemListResult(resultIList, null);
        }
        /// <summary>
        /// 用于散批量完成任务调用-检测
        /// </summary>
        /// <param name="spTask"></param>
        /// <param name="isMAKEPACKAGE"></param>
        public void Start(Sp_task spTask, bool isMAKEPACKAGE)
        {
            _isMAKEPACKAGE = isMAKEPACKAGE;
            _spTask = spTask;
            if (isMAKEPACKAGE)
            {
                this.ShowItemListView.HiddentoolStrip();
            }
            IList<ShowItemListViewEntity> resultIList = _showItemListService.GetShowItemList(_spTask, string.Empty);
            this.ShowItemListView.ShowShowItemListResult(resultIList, null);
        }
        /// <summary>
        /// 展示图片移动界面
        /// </summary>
        public void ShowPicMove()
        {
            this.ShowItemListView.ShowPicMove();
        }
        /// <summary>
        /// 开始移动图片
        /// </summary>
        /// <param name="listItemId"></param>
        public void StartPicMove(IList<int> listItemId)
        {
            // ToolCode is copied again on every call because the PicMovePresenter getter sets it
            // only when it first creates the helper.
            this.PicMovePresenter.ToolCode = this.ToolCode;
            PicMovePresenter.MoveItemsPics(listItemId, 0);
        }

        /// <summary>
        /// 展示描述图片处理界面
        /// </summary>
        public void ShowDescPictureHandleView(List<int> itemIdList, List<int> rowIndexList, IList<int> _batchEditTypeList, OpreationEnum opreationEnum)
        {
            //加载图片处理界面
            DescPictureHandleView.GetInstance().LoadView(this.HandlePicturePresenter.HandlePictureView);
            // The shared DescPictureHandleView dialog is loaded with the picture view and linked
            // to its presenter before Start fills it. ShowDialog comes last because it blocks
            // until the dialog closes.
            DescPictureHandleView.GetInstance().HandlePresenter = this.HandlePicturePresenter;
            this.HandlePicturePresenter.Start(itemIdList, rowIndexList, _batchEditTypeList, opreationEnum);
            DescPictureHandleView.GetInstance().ShowDialog();
        }


        /// <summary>
        /// Re-reads the rows for the given ids within the current task, so the view can update them
        /// in place without a full reload.
        /// </summary>
        public IList<ShowItemListViewEntity> GetUpdateShowItemListViewEntityByIds(IList<int> itemIds)
        {
            IList<ShowItemListViewEntity> list = _showItemListService.GetShowItemListByIds(itemIds, _spTask);
            return list;
        }

        /// <summary>
        /// 展示属性恢复界面
        /// </summary>
        /// <param name="itemIdList"></param>
        public void ShowNameRestoreView(IList<int> itemIdList)
        {
            if (itemIdList == null || itemIdList.Count < 0)
            {
                return;
            }
            // Completion arrives through RestoreFinished, which reloads the whole list.
            this.NameRestorePresenter.Start(itemIdList);
        }
        /// <summary>
        /// 商品编辑完成刷新
        /// </summary>
        /// <param name="modifyItemIdList"></param>
        void _itemFormPresenter_ItemEditComplete(IList<int> modifyItemIdList)
        {
            // A null list does nothing. Each edited item's stored check result is reset to an
            // empty string, and then only those rows are refreshed. For example, edited ids {5, 8}
            // give two SaveCheckResult calls and one refresh of rows 5 and 8.
            if (modifyItemIdList != null)
            {
                int itemid = 0;
                for (int i = 0; i < modifyItemIdList.Count; i++)
                {
                    itemid = modifyItemIdList[i];
                    _showItemListService.SaveCheckResult(itemid, string.Empty);
                }
                this.ShowItemListView.RefreshShowItemListResult(modifyItemIdList);
            }
        }
        /// <summary>
        /// 恢复完成刷新
        /// </summary>
        /// <param name="IdList"></param>
        void _nameRestorePresent_RestoreFinished(IList<int> IdList)
        {
            // Any restore reloads the whole task list, whatever ids were restored.
            this.Start(_spTask);
        }
        /// <summary>
        /// Runs the check through the check presenter without showing the progress dialog.
        /// OnBatchRefresh uses it for small title or name edits.
        /// </summary>
        public void OnCheckItemByIdListNoProgress(IList<int> itemIdList)
        {
            this.ItemCheckPresenter.CheckItemByIdListNoProgress(itemIdList);
        }
        /// <summary>
        /// 商品检测
        /// </summary>
        public void OnItemCheck(IList<int> itemIdList, bool checkAll)
        {
            // The flag records which kind of refresh the finish handler should do. OnBatchRefresh
            // passes checkAll as false, so the flag becomes true and only the checked rows are
            // refreshed afterwards. With checkAll true the handler reloads the whole list.
            _checkOnBatchEdit = !checkAll;
            UserControl temp = this.ItemCheckPresenter.DisplayView;
            DescPictureHandleView.GetInstance().Text = "商品检测";
            DescPictureHandleView.GetInstance().LoadView(temp);
            // The check starts before ShowDialog, which blocks until
            // _itemCheckPresenter_CheckFinished closes the dialog.
            ItemCheckPresenter.CheckItemByIdList(itemIdList);
            DescPictureHandleView.GetInstance().ShowDialog();

        }

        /// <summary>
        /// Runs when a check finishes. It disposes the check presenter, closes the shared dialog,
        /// then either refreshes the given ids once and clears the flag, or reloads everything with
        /// the stored task.
        /// </summary>
        void _itemCheckPresenter_CheckFinished(IList<int> IdList)
        {
            _itemCheckPresenter.Dispose();
            DescPictureHandleView.GetInstance().Close();
            if (_checkOnBatchEdit)
            {
                _checkOnBatchEdit = false;
                ShowItemListView.RefreshShowItemListResult(IdList);
            }
            else
            {
                this.Start(_spTask);
            }
        }
        #endregion

        /// <summary>
        /// 批量修改后刷新
        /// </summary>
        /// <param name="itemIdList">所涉及商品ID</param>
        public void OnBatchRefresh(IList<int> itemIdList, BatchEditTypeEnum batchEditTypeEnum)
        {
            // A null list does nothing. With more than 10 ids the user is asked whether to run the
            // item check now. No refreshes only those rows, and Yes runs the progress-dialog check
            // limited to those rows. With 10 or fewer ids, a title or Taobao name edit is first
            // checked without the progress dialog, and then the rows are refreshed. For example,
            // 11 ids prompt the user, while 4 renamed ids are checked silently and refreshed.
            if (itemIdList == null)
            {
            }
            else if (itemIdList.Count > 10)
            {
                DialogResult dialogResult = XtraMessageBox.Show("批量修改后，运行【商品检测】功能可以检测刷新商品列表。" + Environment.NewLine +
                    "您可以现在就进行商品检测，或者稍后自行单击“商品检测”按钮。" + Environment.NewLine + Environment.NewLine + "    您需要现在就进行商品检测吗？", "商品检测提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                if (dialogResult == DialogResult.No)
                {
                    //是否需要弹出框提示
                    ConfigData.GetUserConfig("AppConfig", "AutoReresh", "Alert", "false");
                    ShowItemListView.RefreshShowItemListResult(itemIdList);
                }
                else
                {
                    OnItemCheck(itemIdList, false);//处理进度条
                }
            }
            else
            {
                if (batchEditTypeEnum == BatchEditTypeEnum.BtachEdit_Title ||
                    batchEditTypeEnum == BatchEditTypeEnum.BatchEdit_Name_Taobao)
                {
                    // The quiet check is called before the refresh below, and only for the two
                    // edit types that change names or titles.
                    OnCheckItemByIdListNoProgress(itemIdList);
                }
                ShowItemListView.RefreshShowItemListResult(itemIdList);
            }
        }

        #region IPresenterBase 成员

        /// <summary>
        /// Disposes the view and clears the field, so the next access to ShowItemListView builds a
        /// new view.
        /// </summary>
        public void Dispose()
        {
            _showItemListView.Dispose();
            _showItemListView = null;
        }

        #endregion

        #region ICommonPresenterBase 成员

        /// <summary>
        /// Reading DisplayView creates the view if it does not exist yet, through the
        /// ShowItemListView getter.
        /// </summary>
        public UserControl DisplayView
        {
            get
            {
                return this.ShowItemListView;
            }
        }

        #endregion
        /// <summary>
        /// 一键删除商品
        /// </summary>
        /// <param name="itemIdList"></param>
        public void OnDeleteItem(IList<int> itemIdList)
        {
            // Deletion is left entirely to the service. This method does not refresh the list.
            _showItemListService.OnDeleteItem(itemIdList);
        }
        /// <summary>
        /// 根据传输状态查询
        /// </summary>
        /// <param name="searchName">用户输入的商品名称</param>
        /// <param name="isTransSuccess">传输成功状态</param>
        public void OnQueryTransferRecords(string searchName, bool isTransSuccess)
        {
            // The service overload takes the transfer state as an integer: 1 for transferred
            // successfully and 0 otherwise.
            int isTrans = isTransSuccess ? 1 : 0;
            IList<ShowItemListViewEntity> resultIList = _showItemListService.GetShowItemList(_spTask, searchName, isTrans);
            ShowItemListView.ShowShowItemListResult(resultIList, null);
        }
        public void OnQueryTransferRecords(string searchName)
        {
            IList<ShowItemListViewEntity> resultIList = _showItemListService.GetShowItemList(_spTask, searchName);
            ShowItemListView.ShowShowItemListResult(resultIList, null);
        }
        /// <summary>
        /// 展示商品显示界面
        /// </summary>
        /// <param name="itemIdList"></param>
        public void ModifyItemList(IList<int> itemIdList, Dictionary<int, string> itemErrMsgDic, int selectItemId)
        {
            // The package flag is false unless the two-argument Start set it.
            ItemFormPresenter.ModifyItemList(itemIdList, itemErrMsgDic, selectItemId, _isMAKEPACKAGE);
        }
        /// <summary>
        /// 修改商品
        /// </summary>
        /// <param name="itemId"></param>
        public void ModifyItem(int itemId)
        {
            ItemFormPresenter.ModifyItem(itemId);
        }
        /// <summary>
        /// 水印处理
        /// </summary>
        /// <param name="itemIdList"></param>
        public void OnWaterMark(List<int> itemIdList, List<int> rowIndexList)
        {

            // Passes an empty third list and this presenter itself, so the watermark presenter can
            // call back into it.
            this.MainPictureWaterMarkPresenter.Start(itemIdList, rowIndexList, new List<int>(), this);
        }
        /// <summary>
        /// 更改图片顺序
        /// </summary>
        /// <param name="itemIdList"></param>
        public void OnAutoOrder(List<int> itemIdList)
        {
            // A null or empty selection only asks the user to select items. A failed reorder shows
            // a message, and a successful one shows nothing.
            if (itemIdList != null && itemIdList.Count > 0)
            {
                bool result = _showItemListService.AutoOrderPic(itemIdList);
                if (!result)
                {
                    XtraMessageBox.Show("更改图片顺序失败", "提示信息");
                }
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("请先选中商品", "提示信息");
            }
        }

        public void OnRevertWaterMark(List<int> itemIdList)
        {
            // Reverts the watermark on the given items through the watermark presenter, which is
            // created on first use.
            this.MainPictureWaterMarkPresenter.RevertPic(itemIdList);
        }
        /// <summary>
        /// 优化商品名称
        /// </summary>
        /// <param name="itemIdList"></param>
        public string OnNameOptimization(List<int> itemIdList)
        {
            return _showItemListService.OptimizationName(itemIdList);
        }
        /// <summary>
        /// Forwards the row indexes to the view so it can redraw just those rows after watermark
        /// processing.
        /// </summary>
        public void RefreshViewByWaterMarkByRowIndex(List<int> rowIndexList)
        {
            this.ShowItemListView.RefreshViewByWaterMarkByRowIndex(rowIndexList);
        }

        /// <summary>
        /// The input maps row index to item id, and the result maps row index to the loaded
        /// Sp_item. Ids for which the service returns null are left out. For example, {3: 101, 4:
        /// 102} with item 102 not found gives {3: item 101}. A null input returns null rather than
        /// an empty dictionary.
        /// </summary>
        public Dictionary<int, Sp_item> GetSpitemByRowIndex(Dictionary<int, int> dicRowIndexAndItemId)
        {
            Dictionary<int, Sp_item> dicSpitem = new Dictionary<int, Sp_item>();
            if (dicRowIndexAndItemId == null)
            {
                return null;
            }
            int itemid = 0;
            foreach (KeyValuePair<int, int> pair in dicRowIndexAndItemId)
            {
                itemid = pair.Value;
                Sp_item sp = _showItemListService.GetSpitemById(itemid);
                if (sp != null)
                {
                    dicSpitem[pair.Key] = sp;
                }
            }
            return dicSpitem;
        }
        /// <summary>
        /// 开启批量名称修改界面
        /// </summary>
        /// <param name="idList">id</param>
        /// <param name="rowIndexList">列号</param>
        public void plUpdateName(IList<int> idList, List<int> rowIndexList)
        {
            // Row indexes are stored before the empty check, so they are replaced even when the
            // call then returns without opening anything.
            _rowIndexList = rowIndexList;
            if (idList == null || idList.Count <= 0)
            {
                return;
            }
            _idList = idList;
            // The batch presenter is looked up by the name BatchEdit_Name_Taobao. Its SaveEnd
            // event leads to OnBatchRefresh for the stored ids.
            IBatchItemPresenter batchItemPresenter = ObjectGetter.GetPresenterByName<IBatchItemPresenter>("BatchEdit_Name_Taobao");
            batchItemPresenter.ToolCode = this.ToolCode;
            batchItemPresenter.SaveEnd += new SaveEndEventHandle(batchItemPresenter_SaveEnd);
            batchItemPresenter.BatchItem(idList, null);
        }

        /// <summary>
        /// Refreshes using the ids stored by the last plUpdateName call and the edit type reported
        /// by the batch presenter.
        /// </summary>
        void batchItemPresenter_SaveEnd(BatchEditTypeEnum batchEditType)
        {
            this.OnBatchRefresh(_idList, batchEditType);
        }
        /// <summary>
        /// 获取枚举
        /// </summary>
        /// <param name="code"></param>
        /// <param name="sysId"></param>
        /// <returns></returns>
        public IList<Sys_sysEnumItem> GetEnumDt(string code, int sysId)
        {
            return _showItemListService.GetEnumDt(code, sysId);
        }
        /// <summary>
        /// 获取系统分类
        /// </summary>
        /// <param name="shopId"></param>
        /// <returns></returns>
        public IList<Sys_shopSort> GetShopSortDt(int shopId)
        {
            return _showItemListService.GetShopSortDt(shopId);
        }
        /// <summary>
        /// 通过分类ID获取 名字
        /// </summary>
        /// <param name="sortId"></param>
        /// <returns></returns>
        public Sys_sysSort GetSortById(int sortId)
        {
            return _showItemListService.GetSortById(sortId);
        }
        /// <summary>
        /// 打开高级查询
        /// </summary>
        public void OnHighSearch()
        {
            // Opens the search form for items on sale in the current task's system and shop. On OK
            // the form's Tag holds the chosen ProductListQuery, which then replaces the list. Any
            // other dialog result leaves the list unchanged.
            ProductQuerySetForm productQuerySetForm = new ProductQuerySetForm(NodeProductStateEnum.OnSell, _spTask.Sysid, _spTask.Shopid, this);
            DialogResult result = productQuerySetForm.ShowDialog();
            if (result == DialogResult.OK)
            {
                productListQuery = new ProductListQuery();
                productListQuery = (ProductListQuery)productQuerySetForm.Tag;
                productQuerySetForm.Close();
                IList<ShowItemListViewEntity> resultIList = _showItemListService.GetShowItemList(productListQuery, _spTask);
                this.ShowItemListView.ShowShowItemListResult(resultIList, null);
            }
        }

        public IList<Sp_sysSort> GetSpsysSortListBySpItemList(IList<int> itemIds)
        {
            return _showItemListService.GetSpsysSortListBySpItemList(itemIds);
        }

        #region 无线详情

        /// <summary>
        /// 生成无线详情描述
        /// </summary>
        public void CreateWirelessDesc(List<int> listItemId, List<int> listRowIndex)
        {
            // Passes null as the third argument and this presenter as the caller, the same way
            // ShowWirelessDesc does.
            this.CreateMobileDescPresenter.Start(listItemId, listRowIndex, null, this);
        }

        /// <summary>
        /// 预览无线详情描述
        /// </summary>
        /// <param name="listItemId"></param>
        /// <param name="listRowIndex"></param>
        public void ShowWirelessDesc(List<int> listItemId, List<int> listRowIndex)
        {
            this.ShowMobileDescPresenter.ShowView(listItemId, listRowIndex, null, this);
        }

        #endregion

        #region 更改图片顺序

        /// <summary>
        /// 更改图片顺序主逻辑
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public List<ItemPicViewEntity> OnReplacePic(List<int> itemIdList)
        {
            // First of two steps: the service computes the new picture order. OnShowReplacePicView
            // then displays the returned list.
            return _showItemListService.ReplacePic(itemIdList);
        }
        /// <summary>
        /// 展示结果
        /// </summary>
        /// <param name="resultList"></param>
        public void OnShowReplacePicView(List<ItemPicViewEntity> resultList)
        {
            this.ReplacePicPresenter.ShowView(resultList);
        }
        /// <summary>
        /// Created on first use with the current ToolCode, like the other helper properties.
        /// </summary>
        private IReplacePicPresenter ReplacePicPresenter
        {
            get
            {
                if (_replacePicPresenter == null)
                {
                    _replacePicPresenter = ObjectGetter.GetPresenter<IReplacePicPresenter>();
                    _replacePicPresenter.ToolCode = this.ToolCode;
                }
                return _replacePicPresenter;
            }
            set
            {
                _replacePicPresenter = value;
            }
        }
        #endregion

        #region 一键清除促销详情
        /// <summary>
        /// 一键清除详情中的促销信息
        /// </summary>
        /// <param name="itemIdList"></param>
        /// <returns></returns>
        public List<Sp_itemContentDescViewEntity> OnBathClearDesc(List<int> itemIdList)
        {
            // First of two steps: the service clears the promotion text and returns per-item
            // results. OnShowClearCxDescResult hands those results to the batch remove presenter.
            return _showItemListService.BathClearDesc(itemIdList);
        }
        public void OnShowClearCxDescResult(List<Sp_itemContentDescViewEntity> resultList)
        {
            this.BatchRemovePresenter.Start(resultList);
        }
        public IBatchRemovePresenter BatchRemovePresenter
        {
            get
            {
                if (_batchRemovePresenter == null)
                {
                    _batchRemovePresenter = ObjectGetter.GetPresenter<IBatchRemovePresenter>();
                    _batchRemovePresenter.ToolCode = this.ToolCode;
                }
                return _batchRemovePresenter;
            }
            set
            {
                _batchRemovePresenter = value;
            }
        }
        #endregion
        /// <summary>
        /// 检查必填项并插入
        /// </summary>
        /// <param name="listItem"></param>
        public void CheckRequiredAndAdd(IList<Sp_item> listItem)
        {
            // For each item, the service works out which properties need to be added or updated. A
            // list is inserted only when it is non-null and non-empty. An empty input list returns
            // at once.
            if (listItem.Count <= 0)
            {
                return;
            }
            else
            {
                IList<Sp_property> listAddAndUpdate;
                foreach (Sp_item sp in listItem)
                {
                    listAddAndUpdate = _showItemListService.ProductSp_propertyCheck(sp);
                    if (listAddAndUpdate != null && listAddAndUpdate.Count > 0)
                    {
                        _showItemListService.InsertSp_property(listAddAndUpdate);
                    }

                }
            }
        }
        /// <summary>
        /// 调用检测
        /// </summary>
        /// <param name="itemIdList"></param>
        public bool ItemCheck(IList<int> itemIdList)
        {
            // A null or empty list returns true without checking or refreshing anything. The
            // platform is read from the first item only, and the whole list is checked against
            // that platform.
            if (itemIdList == null || itemIdList.Count == 0)
            {
                return true;
            }
            int sysId = _showItemListService.GetSysIdByItemId(itemIdList[0]);//获取系统ID
            SysEnum sysEnum = SysEnum.None;
            // Sysid 1, 2, 7 and 9 map to Taobao, Paipai, Ixvonex and JingDong. Any other value
            // stays SysEnum.None.
            if (sysId == 1)
            {
                sysEnum = SysEnum.Taobao;
            }
            else if (sysId == 2)
            {
                sysEnum = SysEnum.Paipai;
            }
            else if (sysId == 7)
            {
                sysEnum = SysEnum.Ixvonex;
            }
            else if (sysId == 9)
            {
                sysEnum = SysEnum.JingDong;
            }
            bool checkResult = CheckItem(itemIdList, sysEnum);//检测
            // After the check, whatever its result, item names are updated for transfer and the
            // transfer records are reloaded into the view. So a cancelled multi-item check still
            // refreshes the list.
            _showItemListService.UpdateNameToTransfer(itemIdList);
            IList<ShowItemListItemViewEntity> transRecord = _showItemListService.GetTransRecords(itemIdList);//刷新商品名称和检测结果
            _showItemListView.RefreshShowItemList(transRecord);
            return checkResult;

        }

        /// <summary>
        /// Zero ids return true. A single id is checked inline with no dialog. Two or more open
        /// CheckItemView, and the result is false only when that view ends with Cancel. For
        /// example, 3 ids with the user cancelling give false.
        /// </summary>
        private bool CheckItem(IList<int> itemIdList, SysEnum sysEnum)
        {
            if (itemIdList == null || itemIdList.Count <= 0)
            {
                return true;
            }
            else if (itemIdList.Count == 1)
            {
                OnCheckOneItem(itemIdList[0], sysEnum);
                return true;
            }
            else
            {
                CheckItemView chcView = new CheckItemView();
                chcView.CheckItems(this, itemIdList, sysEnum);
                if (chcView.DialogResult == DialogResult.Cancel)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// The platform-specific check service returns an error message for the item, and that
        /// message is saved as the item's check result.
        /// </summary>
        public void OnCheckOneItem(int itemId, SysEnum sysEnum)
        {
            IItemCheckService itemCheckService = GetItemCheckService(sysEnum);
            string errMsg = itemCheckService.CheckItem(itemId);
            _showItemListService.SaveCheckResult(itemId, errMsg);
        }

        /// <summary>
        /// When _itemCheckService is null, a service is resolved by name, using the enum's integer
        /// value as the name, and given the current ToolCode. Otherwise the field is returned.
        /// </summary>
        private IItemCheckService GetItemCheckService(SysEnum sysEnum)
        {
            if (_itemCheckService == null)
            {
                IItemCheckService itemCheckService = ObjectGetter.GetServiceByName<IItemCheckService>(((Int32)sysEnum).ToString());
                itemCheckService.ToolCode = this.ToolCode;
                return itemCheckService;
            }
            else
                return _itemCheckService;
        }


        /// <summary>
        /// Returns whatever the view reports for its selection condition.
        /// </summary>
        public bool SelectItemCKCondition()
        {
            return ShowItemListView.SelectItemCK();
        }
    }
}
