/*
 * Declares a service whose Start runs over item ids, row indexes and batch edit types, reporting
 * progress and completion through two events. IProgressBarWithCancelPresenter.Start takes the same
 * three lists.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ShowItemList.IService
{
    public interface IProgressBarWithCancelService : ICommonServiceBase
    {
        event MobileDescChangedEventHandler ProgressChangedEvent;

        event MoblieCompletedEventHandler CompletedEvent;

        void Start(List<int> itemIdList, List<int> rowIndexList, IList<int> batchEditTypeList);
        void Stop();
    }
}
