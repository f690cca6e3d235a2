/*
 * Declares the central item-list presenter. Start loads an Sp_task, DisplayView exposes the list
 * UserControl, and many actions take item ids, often paired with row indexes, to delete, check,
 * refresh or edit items. Several members take the inputs that other presenters' Start methods
 * need, for description pictures with an OpreationEnum, name restore, picture replacement,
 * wireless descriptions and watermarks. The presenter is itself passed to
 * ICreateMobileDescPresenter, IMainPictureWaterMarkPresenter and IShowMobileDescPresenter.
 * GetEnumDt, GetShopSortDt, GetSortById and GetSpsysSortListBySpItemList share their signatures
 * with IShowItemListService.
 */
using Renrafen.Tool.ComModule.Commom;
using System.Windows.Forms;
using Renrafen.Tool.ComModule.DbEntity;
using System.Collections.Generic;
using Renrafen.Tool.ComModule.Batch.ViewEntity;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.ShowItemList.ViewEntity;
using SysEnum = Renrafen.Tool.ComModule.ShowItemList.ViewEntity.SysEnum;

namespace Renrafen.Tool.ComModule.ShowItemList.IPresenter
{
    public interface IShowItemListPresenter : ICommonPresenterBase
    {
        void Start(Sp_task sptask);
        /// <summary>
        /// The second overload adds a newTask flag; the single-argument form takes only the task.
        /// </summary>
        void Start(Sp_task sptask, bool newTask);

        void Dispose();

        UserControl DisplayView
        {
            get;
        }

        void OnDeleteItem(IList<int> itemIdList);

        void OnQueryTransferRecords(string searchName, bool isTransSuccess);
        void OnQueryTransferRecords(string searchName);

        void ShowDescPictureHandleView(List<int> itemIdList, List<int> rowIndexList, IList<int> _batchEditTypeList, OpreationEnum opreationEnum);

        /// <summary>
        /// Takes an int-keyed dictionary of error messages alongside the ids and the single id to
        /// select.
        /// </summary>
        void ModifyItemList(IList<int> itemIdList, Dictionary<int, string> itemErrMsgDic, int selectItemId);

        void ModifyItem(int itemId);

        void ShowNameRestoreView(IList<int> itemIdList);

        void OnItemCheck(IList<int> itemIdList,bool checkAll);

        void OnBatchRefresh(IList<int> itemIdList, BatchEditTypeEnum batchEditTypeEnum);//刷新

        void OnWaterMark(List<int> itemIdList, List<int> rowIndexList);//加水印

        void OnAutoOrder(List<int> itemIdList);//自动排图

        void OnRevertWaterMark(List<int> itemIdList);//还原水印

        string OnNameOptimization(List<int> itemIdList);//宝贝名称优化

        void RefreshViewByWaterMarkByRowIndex(List<int> rowIndexList);
        Dictionary<int, Sp_item> GetSpitemByRowIndex(Dictionary<int, int> dicRowIndexAndItemId);

        void plUpdateName(IList<int> idList,List<int> rowIndexList);

        IList<Sys_sysEnumItem> GetEnumDt(string code, int sysId);
        IList<Sys_shopSort> GetShopSortDt(int shopId);
        Sys_sysSort GetSortById(int sortId);

        void OnHighSearch();

        IList<Sp_sysSort> GetSpsysSortListBySpItemList(IList<int> itemIds);

        IList<ShowItemListViewEntity> GetUpdateShowItemListViewEntityByIds(IList<int> itemIds);//根据产品ID返回重新产品列表数据

        void ShowPicMove();

        void StartPicMove(IList<int> listItemId);

        void CreateWirelessDesc(List<int> listItemId, List<int> listRowIndex);
        void ShowWirelessDesc(List<int> listItemId, List<int> listRowIndex);

        /// <summary>
        /// OnReplacePic returns the ItemPicViewEntity list that OnShowReplacePicView accepts, and
        /// OnBathClearDesc likewise returns the list type that OnShowClearCxDescResult takes.
        /// </summary>
        List<ItemPicViewEntity> OnReplacePic(List<int> itemIdList);//图片替换

        void OnShowReplacePicView(List<ItemPicViewEntity> resultList);

        List<Sp_itemContentDescViewEntity> OnBathClearDesc(List<int> itemIdList);//批量去商品描述菜单对象

        void OnShowClearCxDescResult(List<Sp_itemContentDescViewEntity> resultList);

        void CheckRequiredAndAdd(IList<Sp_item> listItem);//单个验证必填

        void OnCheckOneItem(int itemId, SysEnum sysEnum);
        bool ItemCheck(IList<int> itemIdList);

        bool SelectItemCKCondition();
    }
}
