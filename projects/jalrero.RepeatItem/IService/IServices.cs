// The tool's service interfaces, written from the Service classes of part 077 that implement them and the presenters that call them.
using System.Collections.Generic;
using jalrero.RepeatItem.Common;
using jalrero.RepeatItem.DbEntity;
using Renrafen.Tool.ComModule.DbEntity;

namespace jalrero.RepeatItem.IService
{
    public interface IChooseShopService
    {
        Sp_task GetLatestTaskAndRepeatCount(ref int count);
        void DeleteSpTask();
        Sp_task CreateNewTask(int shopId);
        Sp_task GetLatestTask();
    }

    public interface IRefreshItemListService
    {
        void UpdateSpTask(int taskId);
    }

    public interface IRepeatProductCheckService
    {
        event ProgressChangedEventHandler ProgressChanged;
        event RepeatCheckCompletedEventHandler RepeateCheckCompleted;
        bool InExc { get; }
        void CheckRepeatProduct(int taskId, int checkRuleChoose);
        void StopCheck();
        void UpdateSpTask(int taskId);
    }

    public interface ICheckResultService
    {
        IList<Sp_repeatRecord> GetRepeatRecordListByTaskId(int taskId);
        IList<Sp_repeatItem> GetRepeatRecordListByRecordId(int recordId);
    }

    public interface IDeleteRepeatProductService
    {
        event ProgressChangedEventHandler ProgressChanged;
        event DeleteRepeatProductCompletedEventHandler DeleteRepeatProductCompleted;
        IList<IList<Sp_repeatItem>> GetAllRepeateItemList(int taskId, IList<int> IdList);
        IList<Sp_repeatItem> GetRepeateItemListByIdList(IList<int> IdList);
        void DeleteRepeateProductList(IList<int> itemIds);
        void StopDelete();
    }

    public interface IEditProductService
    {
        Sp_repeatItem GetRepeatItemById(int itemId);
        bool CheckCodeIsExists(string code);
        bool CheckNameIsExists(string name);
        void SaveAndUploadName(Sp_repeatItem item);
        void SaveAndUploadCode(Sp_repeatItem item);
    }
}
