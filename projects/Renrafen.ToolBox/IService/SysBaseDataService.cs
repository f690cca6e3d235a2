/*
 * Declares a stoppable update of system base data that reports two-level progress, then a success
 * flag with error text, through events, and exposes whether it is running.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IService
{
    public delegate void SysBaseDataProgressChangedEventHanlder(int mainMaxValue, int mainCurValue, int curTaskMaxValue, int curTaskValue, string curProgressInfo);
    public delegate void SysBaseDataProgressFinishEventHanlder(bool suc, string errInfo);

    /// <summary>
    /// 系统基础数据服务接口
    /// </summary>
    interface ISysBaseDataService : IServiceBase
    {
        void StartUpdate();
        bool InExc { get; }
        void Stop();
        event SysBaseDataProgressChangedEventHanlder SysBaseDataProgressChanged;
        event SysBaseDataProgressFinishEventHanlder SysBaseDataProgressFinish;
    }
}
