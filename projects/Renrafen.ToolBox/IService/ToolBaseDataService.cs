/*
 * Declares the tool base data update: the caller passes which ToolBaseDataTypeEnum kinds to
 * refresh, progress and completion arrive through events, and InExc and Stop manage a run.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.IService
{
    public delegate void ToolBaseDataProgressChangedEventHanlder(int mainMaxValue, int mainCurValue, int curTaskMaxValue, int curTaskValue, string curProgressInfo);
    public delegate void ToolBaseDataProgressFinishEventHanlder(bool suc, string errInfo);

    interface IToolBaseDataService : IServiceBase
    {
        void StartUpdate(IList<ToolBaseDataTypeEnum> listBaseDataType);
        bool InExc { get; }
        void Stop();
        event ToolBaseDataProgressChangedEventHanlder ToolBaseDataProgressChanged;
        event ToolBaseDataProgressFinishEventHanlder ToolBaseDataProgressFinish;
    }
}
