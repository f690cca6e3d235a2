// The tool's data-access interfaces (no part holds them): written from the daos that implement them and from the services that call them.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.CopyTool.IDao
{
    public interface ITaskListDao : IDaoBase
    {
        IList<Sp_task> GetTaskList();
        IList<Sp_childTask> GetChildTasksList();
        void DeleteTask(int taskId);
        Sp_task GetTaskById(int taskId);
        int GetSpItemCount(int taskId);
    }

    public interface ISetShopDao : IDaoBase
    {
        int InsertTask(Sp_task sptask);
        int InsertChildTask(Sp_childTask spChildTask);
        void ClearNoUseData();
    }

    public interface IChooseItemDao : IDaoBase
    {
        IList<Shop_item> BaseSearch(string nameOrOnlinekey, int shopId);
        IList<Historydata> GetHistorydataList(int fromShopId, int toShopId);
        IList<Shop_item> HighSearch(int shopId, string itemNameOrCode, int state, int[] shopSortIds, int sysSortId);
        Sp_childTask GetChildTask(int taskId);
        void SaveWaitDownloadItems(IList<Sp_waitDownloadItem> itemList);
        void ClearHistory(int taskId);
    }

    public interface IDownloadDao : IDaoBase
    {
        void InsertWaitList(IList<Sp_waitDownloadItem> list);
    }

    public interface ITransSortDao : IDaoBase
    {
        Sp_childTask GetSpChildTask(int taskId);
    }

    public interface ITransDetailDao : IDaoBase
    {
        void InsertHistoryData(IList<Historydata> historyDataList);
        Sp_childTask GetChildTask(int taskId);
        IList<Sp_item> GetSpItemListByTaskId(int taskId);
    }
}
