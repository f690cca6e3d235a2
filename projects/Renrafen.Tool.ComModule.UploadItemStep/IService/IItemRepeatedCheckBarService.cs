/*
 * Service contract for the duplicate check. A caller gets a task's items to check, passes them to
 * CheckRepeatSpitemList and can Stop it. The two events carry progress as an int and text, and the
 * result as a list.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.UploadItemStep.ViewEntity;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.UploadItemStep.IService
{
    //检查商品是否有重复

    public delegate void CheckProgressChanged(int curValue, string progressInfo);
    public delegate void CheckFinished(IList<CheckRepeatSpitemViewEntity> ReturnRepeatSpitemList);
    public interface IItemRepeatedCheckBarService : Renrafen.ToolBox.Common.ICommonServiceBase
    {
        IList<CheckRepeatSpitemViewEntity> NeedCheckRepeatSpitemList(int taskId);

        /// <summary>
        /// Returns nothing; its item type matches the list that CheckFinished carries.
        /// </summary>
        void CheckRepeatSpitemList(IList<CheckRepeatSpitemViewEntity> needCheckRepeatSpitemList);
        void Stop();
        event CheckProgressChanged ProgressChanged;
        event CheckFinished CheckFinished;
    }
}
