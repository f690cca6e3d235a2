// The tool's presenter interfaces, written from the presenters of part 076 that implement them and the views and presenters that call them.
using System.Collections.Generic;

namespace jalrero.RepeatItem.IPresenter
{
    /// <summary>
    /// 选择网店、检测规则
    /// </summary>
    public interface IChooseShopPresenter
    {
        void Start();
        void CreateShop();
        void OnContinue();
        void OnRestart();
        void OnNextStep(int shopId);
        void DeleteSpTask();
    }

    /// <summary>
    /// 刷新网店商品列表
    /// </summary>
    public interface IRefreshShopItemListPresenter
    {
        void Start(int taskId);
        void Stop();
    }

    /// <summary>
    /// 重复商品检测
    /// </summary>
    public interface IRepeatProductCheckPresenter
    {
        void Start(int taskId);
        void Stop();
    }

    /// <summary>
    /// 检测结果
    /// </summary>
    public interface ICheckResultPresenter
    {
        void Start(int taskId);
        void LoadRepeatItemDetail(int recordId);
        void OnRestart();
        void AutoDelete(IList<int> IdList);
        void BatchDelete(IList<int> idList);
        void EditNameOrCode(int itemId, int eidtType);
        void RefreshRepeatItemList(IList<int> idList);
    }

    /// <summary>
    /// 删除重复商品
    /// </summary>
    public interface IDeleteRepeatProductPresenter
    {
        ICheckResultPresenter CheckResultPresenter { get; set; }
        void Start(int taskId, IList<int> IdList);
        void Start(IList<int> IdList);
        void DeleteRepeateProductList(IList<int> itemIds);
        void OnCancel();
    }

    /// <summary>
    /// 修改商品名称/编码
    /// </summary>
    public interface IProductEditPresenter
    {
        ICheckResultPresenter CheckResultPresenter { get; set; }
        void Start(int itemId, int editType);
        bool CheckCodeIsExists(string code);
        bool CheckNameIsExists(string name);
        void SaveAndUpLoadName(jalrero.RepeatItem.DbEntity.Sp_repeatItem sp_repeatItem);
        void SaveAndUpLoadCode(jalrero.RepeatItem.DbEntity.Sp_repeatItem sp_repeatItem);
    }
}
