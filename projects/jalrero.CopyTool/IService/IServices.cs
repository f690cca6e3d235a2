// The tool's service interfaces (no part holds them): written from the services that implement them and from the presenters that call them.
using System.Collections.Generic;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.ToolBox.Common;

namespace jalrero.CopyTool.IService
{
    /// <summary>
    /// 任务列表服务
    /// </summary>
    public interface ITaskListService : IServiceBase
    {
        IList<Sp_task> GetTaskList();
        Dictionary<int, Sp_childTask> GetChildTasksList();
        void DeleteTask(int taskId);
        Sp_task GetTaskById(int taskId);
        int GetSpItemCount(int taskId);
    }

    /// <summary>
    /// 选择店铺服务：新建复制任务
    /// </summary>
    public interface ISetShopService : IServiceBase
    {
        int SaveNewTask(int fShopId, int tShopId);
    }

    /// <summary>
    /// 选择产品服务
    /// </summary>
    public interface IChooseItemService : IServiceBase
    {
        IList<Shop_item> BaseSearch(int taskId, bool excludeHistoryData, string nameOrCode);
        IList<Shop_item> HighSearch(int taskId, string itemNameOrCode, int state, int[] shopSortIds, int sysSortId, bool excludeHistoryData);
        int GetFromShopId(int taskId);
        void SaveWaitDownloadItems(int taskId, IList<Sp_waitDownloadItem> itemList);
        void ClearHistory(int taskId);
    }

    /// <summary>
    /// 下载产品服务（下载页面的Presenter持有它，不调用其成员）
    /// </summary>
    public interface IDownloadService : IServiceBase
    {
    }

    /// <summary>
    /// 类目识别服务
    /// </summary>
    public interface ITransSortService : IServiceBase
    {
        Sp_childTask GetSpChildTask(int taskId);
    }

    /// <summary>
    /// 终端、类目、属性上传服务
    /// </summary>
    public interface ITransDetaiService : IServiceBase
    {
        void InsertHistoryData(int oldTaskId, int newTaskId);
    }
}
