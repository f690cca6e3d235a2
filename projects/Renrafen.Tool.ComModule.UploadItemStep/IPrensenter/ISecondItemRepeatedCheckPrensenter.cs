/*
 * Presenter contract for the duplicate-review step. Its Start takes the task together with the
 * same list type that the duplicate-check service's CheckFinished event delivers, so that result
 * can be passed straight in. It also stops, disposes and navigates.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.Tool.ComModule.DbEntity;
using Renrafen.Tool.ComModule.UploadItemStep.ViewEntity;
using Renrafen.Tool.ComModule.UploadItemStep.IService;

namespace Renrafen.Tool.ComModule.UploadItemStep.IPrensenter
{
    public interface ISecondItemRepeatedCheckPrensenter : Renrafen.ToolBox.Common.ICommonPresenterBase
    {
        void Start(Sp_task spTask, IList<CheckRepeatSpitemViewEntity> ReturnRepeatSpitemList);
        void Stop();
        void Dispose();
        void OnNext(Sp_task spTask);
        /// <summary>
        /// Same signature as the service and data-access methods of this name, so the arguments
        /// pass through unchanged.
        /// </summary>
        void DelOrUpdateSpItem(IList<int> itemDelId, Dictionary<int, string> dicItemIdAndOnlinekey, Dictionary<int, string> dicItemIdAndShowUrl);
        void GoBeforeStep();
        void GoHomePage();
    }
}
