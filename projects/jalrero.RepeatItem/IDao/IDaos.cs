// The tool's data-access interfaces, written from the Dao classes of part 074 that implement them and the services that call them.
using System.Collections.Generic;
using jalrero.RepeatItem.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.RepeatItem.IDao
{
    /// <summary>
    /// 选择网店：检测任务
    /// </summary>
    public interface IChooseShopDao
    {
        Sp_task GetLatestTaskAndRepeatCount(ref int count);
        void DeleteSpTask();
        Sp_task CreateNewTask(int shopId);
        Sp_task GetLatestTask();
    }

    /// <summary>
    /// 刷新商品列表
    /// </summary>
    public interface IRefreshItemListDao
    {
        void UpdateSpTask(int taskId);
    }

    /// <summary>
    /// 重复商品检测
    /// </summary>
    public interface IRepeatProductCheckDao
    {
        Sp_task GetTaskByTaskId(int taskId);
        IList<Shop_item> GetItemListByShopId(int shopId);
        void InsertRepeatRecord(Sp_task spTask, Shop_item shopItem, List<Shop_item> itemList, int repeatType);
        void UpdateSpTask(int taskId);
        void UpdateRepeateNum(int taskId, int count);
    }

    /// <summary>
    /// 检测结果
    /// </summary>
    public interface ICheckResultDao
    {
        IList<Sp_repeatRecord> GetRepeatRecordListByTaskId(int taskId);
        IList<Sp_repeatItem> GetRepeatRecordListByRecordId(int recordId);
    }

    /// <summary>
    /// 删除重复商品
    /// </summary>
    public interface IDeleteRepeatProductDao
    {
        IList<IList<Sp_repeatItem>> GetAllRepeateItemList(int taskId);
        IList<IList<Sp_repeatItem>> GetRepeateItemListByIds(IList<int> IdList);
        IList<Sp_repeatItem> GetRepeatItemListByIdList(IList<int> IdList);
        void DeleteRepeatItem(int itemId);
    }

    /// <summary>
    /// 修改商品名称/编码
    /// </summary>
    public interface IEditProductDao
    {
        Sp_repeatItem GetRepeatItemById(int itemId);
        void SaveAndUploadName(Sp_repeatItem item);
        void SaveAndUploadCode(Sp_repeatItem item);
        bool CheckNameIsExists(string name);
        bool CheckCodeIsExists(string code);
    }
}
