/*
 * Declares an item deletion service and its callback types. Start takes the item ids and Stop
 * halts the run. Events report the initial task caption and range, each progress step and
 * completion. The progress event reuses ProgressChangedEventHandler, which is declared alongside
 * IUploadService.
 */
using Renrafen.ToolBox.Common;
using System.Collections.Generic;

namespace Renrafen.Tool.ComModule.Upload.IService
{
    public delegate void DeleteItemEndEventHandler();
    /// <summary>
    /// FireDeleteItemEndDel, FireProgressChangedDel and InitalDeleteItemDel have the same
    /// signatures as the three event handler types.
    /// </summary>
    public delegate void FireDeleteItemEndDel();
    public delegate void FireProgressChangedDel(int currentValue, string currentProgressInfo);
    interface IDeleteItemService : ICommonServiceBase
    {
        event ProgressChangedEventHandler DeleteItemProgressChanged;
        event DeleteItemEndEventHandler DeleteItemEnd;
        event InitalDeleteItemEventHandler InitalDeleteItemEventHanlder;
        void Start(IList<int> itemIds);
        void Stop();
    }

    public delegate void InitalDeleteItemDel(string taskInfo, int maxValue, int curValue);
    public delegate void InitalDeleteItemEventHandler(string taskInfo, int maxValue, int curValue);
}
