/*
 * Declares a service that restores names for an id list. It reports through ProgressChanged and
 * through RestoreFinished, which uses the same delegate that INameRestorePresent raises, and it
 * offers Stop.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.Tool.ComModule.ShowItemList.IService
{
    public interface INameRestoreService : ICommonServiceBase
    {
        void NameRestoreStar(IList<int> itemIdList);
        event NameRestoreProgressChanged ProgressChanged;
        void Stop();
        event IPresenter.RestoreFinished RestoreFinished;
    }
}
