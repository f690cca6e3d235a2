/*
 * Declares a service contract to pick out a task's items for duplicate checking, check them, stop
 * the check, and report progress and completion through events.
 */
using System.Collections.Generic;
using Renrafen.Tool.ComModule.UploadTmallItemStep.ViewEntity;
using Renrafen.Tool.ComModule.UploadTmallItemStep.Entity;

namespace Renrafen.Tool.ComModule.UploadTmallItemStep.IService
{
    /// <summary>
    /// 宝贝判重接口
    /// </summary>
    public interface IItemRepeatedCheckBarService : Renrafen.ToolBox.Common.ICommonServiceBase
    {
        IList<CheckRepeatSpitemViewEntity> NeedCheckRepeatSpitemList(int taskId);
        /// <summary>
        /// The parameter type matches what NeedCheckRepeatSpitemList returns, so that list can be
        /// passed straight in.
        /// </summary>
        void CheckRepeatSpitemList(IList<CheckRepeatSpitemViewEntity> needCheckRepeatSpitemList);
        void Stop();
        event CheckProgressChanged ProgressChanged;
        event CheckFinished CheckFinished;
    }
}
